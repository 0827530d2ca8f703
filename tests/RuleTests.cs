// The rules the jobs rest on, through the scene's own scripts, related cases grouped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    /// <summary>
    /// Returns true when value equals (min + (max - min) * k / 10) * times for some k from 1 to 10,
    /// with integer division truncating each step. Example: min 40000, max 200000, k 3 gives 40000
    /// + 160000 * 3 / 10 = 88000, and times 20 gives 1760000.
    /// </summary>
    static bool OneOfTheTenths(ulong value, ulong min, ulong max, ulong times)
    {
        return Enumerable.Range(1, 10).Any(k => (min + (max - min) * (ulong)k / 10) * times == value);
    }

    [Fact]
    public void RewardIsATenthStepOfItsRangeTimesUpgradeAndBoosts()
    {
        // The upgrade index is stored before launch so the scene reads it at startup; the test
        // pairs key Boomb1 with data index 2.
        Launch(before: () => PlayerPrefs.SetInt("Boomb1UpgradeIndex", 3));
        Wait(0.5f);
        DataManagerScript data = DataManagerScript._instace;
        ulong before = data.SetOfRewads[0];
        data.index = 2;
        data.ExtraBoost = 2;
        data.AdsBoost = 2;
        data.ReadData();
        // The expected multiplier 2 * 5 * 2 is ExtraBoost 2, a factor of 5 that the test expects
        // for upgrade index 3, and AdsBoost 2.
        Assert.True(OneOfTheTenths(data.CurrentRewads[0], 40000, 200000, 2 * 5 * 2));
        Assert.True(OneOfTheTenths(data.CurrentRewads[2], 4000, 20000, 20));
        // ReadData must add the new reward to the earlier total for slot 0 and persist the sum as
        // a decimal string under Rewad0.
        Assert.Equal(before + data.CurrentRewads[0], ulong.Parse(PlayerPrefs.GetString("Rewad0")));

        // Both boosts go back to 1 so that index 10's reward must be a bare tenth step of its
        // range.
        data.ExtraBoost = data.AdsBoost = 1;
        data.index = 10;
        data.ReadData();
        Assert.True(OneOfTheTenths(data.CurrentRewads[0], 1000000000, 2000000000, 1));

        // Replaces index 3's reward text with an "@"-separated line that uses a "B" suffix, a
        // fractional value and a line break inside the first field.
        data.StaticData[3] = "@Coins: 0.5B-1.5B\nsecond line@Gold: 1-1@Bones: 1-1@Gem1: 1-1@Gem2: 1-1@Gem3: 1-1@";
        data.index = 3;
        data.ReadData();
        // The test pins the parsed coin range to tenth steps between 500000000 and 1000000000.
        Assert.True(OneOfTheTenths(data.CurrentRewads[0], 500000000, 1000000000, 1));
        NoErrors();
    }

    [Fact]
    public void ShortAndLongFormsAtTheirRangeEdges()
    {
        Launch();
        ShopScreenScript shop = ShopScreenScript._instace;
        // Values sit on unit edges: 999999 must read "1000 K", not "1 M", so the unit follows the
        // value's size and is not moved up after rounding.
        var shortForms = new Dictionary<ulong, string> {
            { 999, "999" }, { 1000, "1 K" }, { 999999, "1000 K" }, { 1000000, "1 M" }, { 999999999, "1000 M" },
            { 1000000000, "1 B" }, { 1000000000001, "1 T" }, { 2000000000000000, "2 Q" } };
        foreach (var pair in shortForms) Assert.Equal(pair.Value, shop.ConvertValToSortForm(pair.Key));
        // With the second argument true, unit names are spelled out, values under a million stay
        // as plain digits, and one decimal is kept, as in 1.5.
        var longForms = new Dictionary<ulong, string> {
            { 999999, "999999" }, { 1000000, "1 Million" }, { 1500000000, "1.5 Billion" }, { 3000000000000, "3 Trillion" } };
        foreach (var pair in longForms) Assert.Equal(pair.Value, shop.ConvertValToSortForm(pair.Key, true));
    }

    [Fact]
    public void TwoDayResetWaitsForItsDeadlineAndPacksRotateInEightHourWindows()
    {
        // The reset deadline is tomorrow, so the stored ad count of 6 must survive the launch
        // unchanged.
        Launch(before: () => { PlayerPrefs.SetString("DateAndTime", "" + DateTime.Today.AddDays(1)); PlayerPrefs.SetInt("FreeBarAdsCount", 6); });
        Wait(1);
        Assert.Equal(6, PlayerPrefs.GetInt("FreeBarAdsCount"));
        Assert.Equal(10f, Find("WheelHolder").transform.position.y);

        // 30 hours is three full 8-hour windows plus 6 hours, so 2 hours remain and the timer must
        // start with "01:59:5"; the pack index is expected back at 0 with the platinum offer
        // shown.
        Relaunch(() => { TimeManager.isSecoundTime = true; PlayerPrefs.SetString("PackTime", DateTime.Now.AddHours(-30).ToString()); PlayerPrefs.SetInt("PackIndex", 4); });
        Wait(0.5f);
        Assert.True(Active("PlatinumOffer"));
        Assert.StartsWith("01:59:5", Text("OfferTimer"));
        Assert.Equal(0, PlayerPrefs.GetInt("PackIndex"));

        Relaunch(() =>
        {
            TimeManager.isSecoundTime = true;
            PlayerPrefs.SetString("PackTime", DateTime.Now.AddHours(-1).ToString());
            // All five packs are marked bought one hour into a window, so no special offer pop may
            // open.
            for (int i = 0; i < 5; i++) PlayerPrefs.SetString("Pack" + i, "OK");
        });
        Wait(0.5f);
        Assert.False(Active("SpecialOfferPop"));
        NoErrors();
    }

    [Fact]
    public void LevelUpNeedsMoreThanTheLevelsXpAndUnlocksItsMilestone()
    {
        // Progress is set to 150 * 81 = 12150, which the test treats as exactly level 9's
        // requirement.
        Launch(before: () => { PlayerPrefs.SetInt("LevelProgressIndex", 9); PlayerPrefs.SetInt("LevelProgress", 150 * 81); });
        Wait(0.5f);
        AchievementCollectionScript achievements = MainScript._instance.achivementScript;
        // Adding 0 leaves progress equal to the requirement, and equality must not level up.
        achievements.ChangeLevelProgress(0);
        Assert.Equal(9, PlayerPrefs.GetInt("LevelProgressIndex"));
        ulong gems = DataManagerScript._instace.SetOfRewads[3];
        // Adding 2.5 must store 12152, so the fraction is dropped; the now greater total moves the
        // index to 10, adds 100000 to reward slot 3 and sets the level 10 key.
        achievements.ChangeLevelProgress(2.5f);
        Assert.Equal(150 * 81 + 2, PlayerPrefs.GetInt("LevelProgress"));
        Assert.Equal(10, PlayerPrefs.GetInt("LevelProgressIndex"));
        Assert.Equal(gems + 100000, DataManagerScript._instace.SetOfRewads[3]);
        Assert.True(PlayerPrefs.HasKey("Level10Achievement"));
        NoErrors();
    }

    [Fact]
    public void TradePaysTheFloorAndDimsBelowOneBar()
    {
        // Slot 0 holds 2700000 coins and all other reward slots 0 before launch.
        Launch(before: () => { for (int i = 0; i < 6; i++) PlayerPrefs.SetString("Rewad" + i, i == 0 ? "2700000" : "0"); });
        Wait(4);
        Tap("Genie");
        Assert.Equal("2?", Text("TradeValue"));
        // 2700000 coins must trade for exactly 2 bars, the floor of the trade value.
        Tap("Trade");
        Wait(1.2f);
        Assert.Equal(2, Bars);

        Relaunch(() => PlayerPrefs.SetString("Rewad0", "500000"));
        Wait(4);
        Tap("Genie");
        UnityEngine.UI.Button trade = Find("Trade").GetComponent<UnityEngine.UI.Button>();
        // 500000 coins are below one bar, so the trade button is disabled and drawn at half alpha.
        Assert.False(trade.interactable);
        Assert.Equal(0.5f, trade.image.color.a, 3);
        NoErrors();
    }

    [Fact]
    public void WheelPrizeFollowsTheFinalAngle()
    {
        Launch();
        Wait(4);
        SpinMachine spin = ShopScreenScript._instace.startUpScreenScript.SpinScript;
        // Each pair is a forced stop angle and the expected prize slot, with -1 meaning no prize:
        // 30 gives slot 1, 24.4 slot 0 and 349.6 nothing.
        foreach (var stop in new[] { Tuple.Create(30f, 1), Tuple.Create(24.4f, 0), Tuple.Create(349.6f, -1) })
        {
            Tap("Rewards");
            Wait(1);
            spin.Spin.eulerAngles = new Vector3(0, 0, stop.Item1);
            Call(spin, "StopSpiner");
            Wait(3);
            if (stop.Item2 < 0) Assert.True(Active("TryAgainPop") && !Active("WinPop"));
            else Assert.True(Active("WinItem" + stop.Item2) && Active("WinPop"));
            int bars = Bars;
            Tap(stop.Item2 < 0 ? "TryAgainOk" : "CollectPrize");
            // Dismissing a try-again must leave the bar count unchanged.
            if (stop.Item2 < 0) Assert.Equal(bars, Bars);
            Wait(2.5f);
        }
        NoErrors();
    }

    [Fact]
    public void SecondSpinOnTheSamePrizeTakesATapAndPaysSingleAfterADoubledOne()
    {
        Launch();
        Wait(4);
        SpinMachine spin = ShopScreenScript._instace.startUpScreenScript.SpinScript;
        for (int round = 1; round <= 2; round++)
        {
            ulong gold = Reward(2);
            Tap("Rewards");
            Wait(1);
            Tap("TapToSpin");
            // The running spin is halted so it can't overwrite the forced angle of 80, which lands
            // on slot 3 showing "500 M".
            spin.StopAllCoroutines();
            spin.Spin.eulerAngles = new Vector3(0, 0, 80);
            Call(spin, "StopSpiner");
            Wait(3);
            Assert.Equal("500 M", Text("Prize3"));
            // With a double offer shown, the collect button must sit left of centre.
            Assert.True(Active("DoublePrize") && Find("CollectPrize").transform.localPosition.x < 0);
            if (round == 1)
            {
                Tap("DoublePrize");
                Wait(1);
            }
            Tap("CollectPrize");
            // Round 1 doubles the 500000000 prize to 1000000000; round 2 skips doubling and must
            // pay the single amount.
            Assert.Equal(gold + (round == 1 ? 1000000000UL : 500000000UL), Reward(2));
            Wait(2.5f);
        }
        NoErrors();
    }

    [Fact]
    public void CustomAdPopFollowsTheGameOverCount()
    {
        // Each pair is a game-over count and the social button expected, with null meaning no pop
        // at all: 10 shows the first custom ad with no social button, 45 shows Instagram, 60 shows
        // Facebook, and 11 shows nothing.
        foreach (var pop in new[] { Tuple.Create(10, ""), Tuple.Create(45, "Instagram"), Tuple.Create(60, "Facebook"), Tuple.Create(11, (string)null) })
        {
            Launch(before: () => { TimeManager.isSecoundTime = true; PlayerPrefs.SetInt("GameOverCountForAds", pop.Item1); });
            Wait(0.5f);
            Assert.Equal(pop.Item2 != null, Active("CustomAdsPop"));
            if (pop.Item1 == 10) Assert.True(Text("CustomAdsText") == ShopScreenScript._instace.UrlofCustomAds[0].message && Find("CustomAdsIcon").GetComponent<UnityEngine.UI.Image>().sprite.name == "CustomAdIcon0");
            // Null and "" match no name, so for counts 10 and 11 all three social buttons must be
            // hidden.
            foreach (string social in new[] { "Twitter", "Instagram", "Facebook" }) Assert.Equal(social == pop.Item2, Active(social));
        }
        NoErrors();
    }

    [Fact]
    public void GameOverReadsTheBombNumberFromItsNameAndSizesTheBlastByItsUpgrade()
    {
        Launch();
        Play();
        MainScript main = MainScript._instance;
        // The bomb number is taken from the name's digits, so "Bomb11_RedButton" must set index
        // 11, earn the WORLDENDING key and scale the blast to 1.6.
        main.CallOnGameOver(main.plateforms[0].transform.GetChild(10), "Bomb11_RedButton");
        Assert.Equal(11, DataManagerScript._instace.index);
        Assert.True(PlayerPrefs.HasKey("WORLDENDINGAchievement"));
        Assert.True(main.isGameOver);
        Assert.Equal(1.6f, main.BlastParticle.transform.localScale.x, 3);

        Launch(before: () => PlayerPrefs.SetInt("Boomb2UpgradeIndex", 8));
        Play();
        MainScript._instance.Distance = 0.5f;
        MainScript._instance.CallOnGameOver(MainScript._instance.plateforms[0].transform.GetChild(2), "Bomb3_Grenade");
        Assert.Equal(3, DataManagerScript._instace.index);
        // Key Boomb2 serves bomb 3, and the blast scale is the distance 0.5 times 1.8 for upgrade
        // index 8.
        Assert.Equal(0.5f * 1.8f, MainScript._instance.BlastParticle.transform.localScale.x, 3);
        Assert.False(PlayerPrefs.HasKey("WORLDENDINGAchievement"));
        NoErrors();
    }

    [Fact]
    public void BombTenComesOnlyAfterThreeMinutesAndTheDirtStopsAtItsLastSprite()
    {
        Launch();
        Wait(0.5f);
        MainScript main = MainScript._instance;
        main.timeCouter = 200;
        // Past 180 seconds, 3000 draws must yield exactly bombs 7 to 10, each appearing at least
        // once.
        HashSet<int> bombs = new HashSet<int>(Enumerable.Range(0, 3000).Select(i => (int)Call(main, "GetRandomeIndexOfBomb")));
        Assert.Equal(new HashSet<int> { 7, 8, 9, 10 }, bombs);
        main.timeCouter = 150;
        // At 150 seconds bomb 10 must never be drawn.
        Assert.DoesNotContain(10, Enumerable.Range(0, 3000).Select(i => (int)Call(main, "GetRandomeIndexOfBomb")));

        // Ten changes overshoot the dirt sprite list, and the index must clamp at its last entry.
        for (int i = 0; i < 10; i++) main.ChangDirt();
        Assert.Equal(main.Dirts.Length - 1, main.indexOfDirt);
        main.ChangeDirt(main.BackGroundBlocks[0]);
        Assert.Equal("Dirt4", main.BackGroundBlocks[0].GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        NoErrors();
    }

    [Fact]
    public void AdsRemovedGrantFreeBarReviveAndDoublingWithoutAnAd()
    {
        Launch(before: () => PlayerPrefs.SetString("RemoveAds", "Yes"));
        Wait(4);
        Tap("Store");
        Tap("FreeBar");
        // With ads removed, a free bar tap grants 50 bars without an ad, for an expected total of
        // 52.
        Assert.Equal(50 + 2, Bars);
        Tap("Play");
        Wait(3.5f);
        Die();
        Wait(1.6f);
        Tap("Revive");
        Assert.False(Active("GameOverScreen"));
        Wait(3.2f);
        Assert.False(MainScript._instance.isGameOver);
        Die();
        Wait(8);
        Tap("Watch2xAd");
        Wait(3);
        Assert.Equal(2UL, DataManagerScript._instace.AdsBoost);
        // No log line tagged "[ads]" may appear, so revive and doubling ran without an ad.
        Assert.Equal(0, Logged("[ads]"));
        NoErrors();
    }

    [Fact]
    public void SwitchingSkinsMovesTheSelection()
    {
        // Gluey and Goldy are owned and selectSkin 0 stands for Gluey.
        Launch(before: () => { PlayerPrefs.SetString("GlueySkine", "OK"); PlayerPrefs.SetString("GoldySkine", "OK"); PlayerPrefs.SetInt("selectSkin", 0); });
        Wait(4);
        Assert.True(Active("GlueySkin") && !Active("DefaultSkin"));
        Tap("Store");
        Tap("SkinsTab");
        Assert.Equal("Selected", Text("GlueyLabel"));
        Tap("SelectGoldy");
        Assert.Equal("Select", Text("GlueyLabel"));
        Assert.Equal("Selected", Text("GoldyLabel"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectSkin"));
        Assert.True(Active("GoldySkin") && !Active("GlueySkin"));
        // Ketchup isn't owned, so its label must offer buying.
        Assert.Equal("Buy", Text("KetchupLabel"));
        NoErrors();
    }

    [Fact]
    public void RestoringTwiceKeepsPricesAndThrowsNothing()
    {
        Launch();
        Wait(1);
        Tap("IOSLoadStore");
        Wait(0.5f);
        Tap("Store");
        Tap("RestorePurchases");
        // A second restore in a row must neither throw nor change the 32 stored prices.
        Tap("RestorePurchases");
        Wait(0.5f);
        Assert.Equal(32, MainScript._instance.ProductPrice.Count);
        NoErrors();
    }
}
