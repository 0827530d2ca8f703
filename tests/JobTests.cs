// One short test per thing the game offers, through the game's own scene as the example loads it.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using SA.IOSNative.StoreKit;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

/// <summary>
/// Each test begins with Launch, which clears the engine, resets every static field and points
/// PlayerPrefs at a new temporary file, so no saved value carries over between tests. The assembly
/// attribute in the helper runs the tests one at a time because they share the engine's static
/// state.
/// </summary>
public class JobTests
{
    [Fact]
    public void LaunchAndStartScreen()
    {
        // The play button's collider stays off for the first half second and is on once four
        // seconds have passed, so taps are refused until the intro has played.
        Launch();
        Wait(0.5f);
        Assert.False(Find("Play").GetComponent<Collider2D>().enabled);
        Wait(3.5f);
        Assert.True(Find("Play").GetComponent<Collider2D>().enabled);
        // Reward parses the "Rewad" + index string, so this checks the six values a fresh file
        // starts with and would throw if any key were missing.
        Assert.Equal(new ulong[] { 1200000, 12000000, 100000, 104, 600, 30 }, Enumerable.Range(0, 6).Select(Reward));
        // TableBars shows the bar total, 0 on a fresh file; the other six labels are rewards 0 to
        // 5 in short form, for example 1200000 becomes "1.2 M" and 100000 becomes "100 K".
        Assert.Equal(new[] { "0", "1.2 M", "12 M", "100 K", "104", "600", "30" },
            new[] { "TableBars", "TableCoins", "TableGoldBars", "TableBones", "TableGem1", "TableGem2", "TableGem3" }.Select(Text));
        // These positions hold at the default screen height of 1920; TallScreens checks how they
        // move on a taller screen.
        Assert.Equal(-2.2f, Find("Store").transform.position.x, 2);
        Assert.Equal(2.2f, Find("Explosives").transform.position.x, 2);
        Assert.Equal(-4.3f, Find("Sound").transform.position.y, 2);
        // Values written between launches persist because Relaunch reuses the same PlayerPrefs
        // file; 5000 should then show as "5 K".
        PlayerPrefs.SetString("Rewad0", "5000");
        PlayerPrefs.SetString("sound", "off");
        Relaunch();
        Wait(4);
        Assert.Equal("5 K", Text("TableCoins"));
        // Sound and music are stored separately, so turning sound off leaves the music sprite on.
        Assert.Equal("SoundOff", Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("MusicOn", Find("Music").GetComponent<SpriteRenderer>().sprite.name);
        NoErrors();
    }

    [Fact]
    public void FirstLaunchTutorial()
    {
        // With tutorialDone false, InfoScreenDone is never written and the first-launch info
        // screen opens.
        Launch(tutorialDone: false);
        Wait(3);
        Assert.True(Active("InfoScreen"));
        // Single throws unless exactly one dot has the active sprite, so every call also checks
        // that only one page is marked.
        Func<int> page = () => Enumerable.Range(0, 3).Single(i => Find("Dot" + i).GetComponent<UnityEngine.UI.Image>().sprite.name == "DotActive");
        // A 40-unit swipe is too short to turn the page, and the dot stays on page 0.
        Engine.Swipe(40); Wait(1);
        Assert.Equal(0, page());
        // A negative swipe moves forward one page and a positive swipe moves back one.
        Engine.Swipe(-200); Wait(1);
        Assert.Equal(1, page());
        // Two backward swipes from page 1 end on page 0, so the first page is a floor.
        Engine.Swipe(200); Wait(1);
        Engine.Swipe(200); Wait(1);
        Assert.Equal(0, page());
        // Three forward swipes from page 0 end on page 2, so the last page is a ceiling.
        Engine.Swipe(-200); Wait(1);
        Engine.Swipe(-200); Wait(1);
        Engine.Swipe(-200); Wait(1);
        Assert.Equal(2, page());
        // NextStep on the last page leads to the genie screen with its info panel.
        Tap("NextStep");
        Wait(3);
        Assert.True(Active("GenieScreen") && Active("GenieInfo"));
        Tap("CloseGenie");
        Assert.True(Active("InfoPop"));
        Assert.StartsWith("Use the options", Text("InfoPage2"));
        // The first run stored that the tutorial was seen, so the next launch on the same file
        // skips the info screen.
        Relaunch();
        Wait(3);
        Assert.False(Active("InfoScreen"));
        NoErrors();
    }

    [Fact]
    public void ARun()
    {
        // One slow-motion boost and one invisibility boost are owned, so both power-up buttons
        // appear during the run.
        Launch(before: () => { PlayerPrefs.SetInt("Boost3", 1); PlayerPrefs.SetInt("Boost4", 1); });
        Play();
        // Starting a run slides the store button off to the left and the platform holder starts
        // moving up.
        Assert.True(Find("Store").transform.position.x < -7);
        Assert.True(Find("ParentMove").transform.position.y > 0);
        Assert.Equal(2.2f, Find("SlowMotionButton").transform.position.x, 2);
        Assert.True(Active("InvisibleButton"));
        // The run goes on for 25 seconds with no steering input.
        Wait(25);
        // TimeCount shows whole seconds, so after 25 seconds it reads at least 25.
        Assert.True(int.Parse(Text("TimeCount")) >= 25);
        Assert.True(float.Parse(Text("SpeedText").Split(' ')[0]) > 10);
        // After this distance the ground layer index has moved to 1 and the crust achievement has
        // been stored.
        Assert.Equal(1, MainScript._instance.indexOfDirt);
        Assert.True(PlayerPrefs.HasKey("TheCrustAchievement"));
        Assert.True(Find("ParentMove").transform.position.y > 40);
        // Platforms are reused as the holder climbs, and every one stays below y 7.5.
        Assert.All(MainScript._instance.plateforms, p => Assert.True(p.transform.position.y < 7.5f));
        // At least one platform has one of its first 11 children active.
        Assert.Contains(MainScript._instance.plateforms, p => Enumerable.Range(0, 11).Any(i => p.transform.GetChild(i).gameObject.activeSelf));
        // A leftward drag of 400 over half a second leaves the player at x -1.5.
        Engine.Drag(-400, 0.5f);
        Assert.Equal(-1.5f, Find("Player").transform.position.x, 3);
        NoErrors();
    }

    [Fact]
    public void PlatformScore()
    {
        Launch(before: () => PlayerPrefs.SetInt("TotalPateformPassed", 199));
        Play();
        // The loop is capped at 3600 steps, so a run that never reaches five platforms fails the
        // next assertion instead of hanging.
        for (int i = 0; i < 3600 && MainScript._instance.plateformCount < 5; i++) Engine.Step();
        // The milestone text appears by five platforms and is hidden again within 1.1 seconds.
        Assert.True(Active("AnimationText"));
        Wait(1.1f);
        Assert.False(Active("AnimationText"));
        Wait(28);
        int count = MainScript._instance.plateformCount;
        Assert.True(count >= 20);
        // The score label always matches the live platform count.
        Assert.Equal("" + count, Text("ScoreText"));
        Assert.Equal(199 + count, PlayerPrefs.GetInt("TotalPateformPassed"));
        // One Ding sound is logged for each platform passed.
        Assert.Equal(count, Logged("ExtraSource: Ding"));
        Assert.True(PlayerPrefs.HasKey("FallRookieAchievement") && PlayerPrefs.HasKey("KeepFallingAchievement"));
        NoErrors();
    }

    [Fact]
    public void GameOverOnABomb()
    {
        // Every bomb from 0 to 9 is set to upgrade level 8, so whichever bomb is hit plays its
        // upgraded blast sound.
        Launch(before: () => { for (int i = 0; i < 10; i++) PlayerPrefs.SetInt("Boomb" + i + "UpgradeIndex", 8); });
        Play();
        string bomb = Die();
        // The name starts at "Bomb"; for "Bomb3_x", Split('_')[0] gives "Bomb3" and Substring(4)
        // gives "3".
        int number = int.Parse(bomb.Split('_')[0].Substring(4));
        // The data manager records which bomb ended the run.
        Assert.Equal(number, DataManagerScript._instace.index);
        // The blast vibrates once and plays one upgraded blast sound for that bomb number.
        Assert.Equal(1, Logged("[device] vibrate"));
        Assert.Equal(1, Logged("EffectSource: UpgradedBombBlast" + number));
        // At impact the camera shake script is enabled and both particle systems are playing.
        Assert.True(MainScript._instance.camerShakeScript.enabled && MainScript._instance.RewadGmsParticle.isPlaying && MainScript._instance.BlastParticle.isPlaying);
        // After 1.6 seconds the shake has stopped and, with ads ready as every launch sets them,
        // the revive screen shows.
        Wait(1.6f);
        Assert.False(MainScript._instance.camerShakeScript.enabled);
        Assert.True(Active("GameOverScreen"));

        // A second launch with neither ad source loaded offers no revive and goes straight to
        // results.
        Launch();
        Advertisement.Ready = false;
        RewardBasedVideoAd.Loaded = false;
        Play();
        Die();
        ResultsWithoutRevive();
        NoErrors();
    }

    [Fact]
    public void Revive()
    {
        // With no tap, the revive countdown starts at 5 and reaches 0 about five seconds later,
        // then the collect screen opens.
        Launch();
        Play();
        Die();
        Wait(1.6f);
        Assert.Equal("5", Text("ReviveCountdown"));
        Wait(5.2f);
        Assert.Equal("0", Text("ReviveCountdown"));
        Assert.True(Active("CollectScreen"));

        Launch();
        Play();
        Die();
        Wait(1.6f);
        // Tapping Revive while ads are ready shows one rewarded video and closes the game-over
        // screen.
        Tap("Revive");
        Wait(1);
        Assert.Equal(1, Logged("[ads] Unity Ads shows rewardedVideo"));
        Assert.False(Active("GameOverScreen"));
        // About three seconds later the run has resumed and the player's collider is back on.
        Wait(3.2f);
        Assert.False(MainScript._instance.isGameOver);
        Assert.True(Find("Player").GetComponent<Collider2D>().enabled);
        // Die returns the first bomb line in the output, so the log is cleared to make it find the
        // second death instead of the first.
        Engine.Output.Clear();
        Die();
        // A second death in the same run goes to results with no revive offer, so each run gets at
        // most one revive.
        ResultsWithoutRevive();
        NoErrors();
    }

    [Fact]
    public void ResultsAndCollect()
    {
        // A game-over count of 3 and level progress of 200 are preset; after this run the count is
        // reset to 0 and the level index becomes 2.
        Launch(before: () => { PlayerPrefs.SetInt("GameOverCount", 3); PlayerPrefs.SetInt("LevelProgress", 200); });
        // With no ads loaded there is no revive, so the results screen follows the blast.
        Advertisement.Ready = false;
        RewardBasedVideoAd.Loaded = false;
        Play();
        Wait(3);
        int bomb = int.Parse(Die().Split('_')[0].Substring(4));
        // This covers the 1.5-second delay before results plus time for the results to be filled
        // in.
        Wait(2.6f);
        Assert.Equal(0, PlayerPrefs.GetInt("GameOverCount"));
        Assert.Equal(MainScript._instance.plateformCount, PlayerPrefs.GetInt("HighScorePlateform"));
        Assert.Equal("" + MainScript._instance.plateformCount, Text("CurrentScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelProgressIndex"));
        Assert.True(PlayerPrefs.HasKey("LevelUpAchievement"));
        // The leaderboard holds a score of at least the preset progress of 200.
        Assert.True(GooglePlayManager.Instance.GetLeaderBoard("YOUR_LEADERBOARD_ID").CurrentPlayerScore[0].LongScore >= 200);
        ulong before = Reward(0);
        Tap("Collect");
        Wait(3);
        Assert.Equal("Level 2", Text("LevelUpText"));
        // The coin gain scales with the square of the bomb number; bomb 3 gives k = 9, so the gain
        // must lie between 126000 and 450000.
        ulong k = (ulong)(bomb * bomb);
        Assert.InRange(Reward(0) - before, 10000 * k + 4000 * k, 50000 * k);
        // The coin table label shows the new total in the same short form the shop uses.
        Assert.Equal(Text("TableCoins"), ShopScreenScript._instace.ConvertValToSortForm(Reward(0)));
        // The second Collect closes the results, marks the next launch as a second one and counts
        // one game over toward ads.
        Tap("Collect");
        Wait(1);
        Assert.True(TimeManager.isSecoundTime);
        Assert.Equal(1, PlayerPrefs.GetInt("GameOverCountForAds"));
        Assert.False(Active("CollectScreen"));
        NoErrors();
    }

    [Fact]
    public void DoublingARound()
    {
        Launch();
        Play();
        Die();
        // Eight seconds lets the revive countdown run out and the results screen appear.
        Wait(8);
        // Watching the double ad before collecting sets the ad multiplier to 2.
        Tap("Watch2xAd");
        Tap("Collect");
        Wait(3);
        Assert.Equal(2UL, DataManagerScript._instace.AdsBoost);
        NoErrors();

        // One 4x boost is owned and no ads are loaded, so the boost pop offers 4x but hides 2x.
        Launch(before: () => PlayerPrefs.SetInt("Boost2", 1));
        Advertisement.Ready = false;
        RewardBasedVideoAd.Loaded = false;
        Play();
        Die();
        Wait(3);
        Assert.True(Active("BoostPop") && !Active("Use2xBoost"));
        Tap("Use4xBoost");
        Tap("Collect");
        Wait(3);
        // Using the boost sets the extra multiplier to 4 and uses up the owned boost.
        Assert.Equal(4UL, DataManagerScript._instace.ExtraBoost);
        Assert.Equal(0, PlayerPrefs.GetInt("Boost2"));
        int bomb = DataManagerScript._instace.index;
        // The coin reward is at least 4 × 10000 × bomb squared; for bomb 2 that is 160000.
        Assert.True(DataManagerScript._instace.CurrentRewads[0] >= 4UL * 10000 * (ulong)(bomb * bomb));
        NoErrors();
    }

    [Fact]
    public void PowerUpsInARun()
    {
        // One slow-motion boost and two invisibility boosts are owned for this run.
        Launch(before: () => { PlayerPrefs.SetInt("Boost3", 1); PlayerPrefs.SetInt("Boost4", 2); });
        Play();
        Wait(1);
        // The normal smoothing time is kept to compare with during and after slow motion.
        float smooth = MainScript._instance.smoothTime;
        Tap("SlowMotionButton");
        // Slow motion doubles the smoothing time, uses up the boost and disables its button.
        Assert.Equal(2 * smooth, MainScript._instance.smoothTime);
        Assert.Equal(0, PlayerPrefs.GetInt("Boost3"));
        Assert.False(Find("SlowMotionButton").GetComponent<Collider2D>().enabled);
        // The run clock stands still while slow motion is active and its timer is showing.
        string clock = Text("TimeCount");
        Wait(5);
        Assert.Equal(clock, Text("TimeCount"));
        Assert.True(Active("SlowMotionTimer"));
        // The slow-motion button moves from x 2.2 to x 6 while in use.
        Assert.Equal(6f, Find("SlowMotionButton").transform.position.x, 2);
        Wait(5.5f);
        // About 10.5 seconds after the tap, the smoothing time is back to normal.
        Assert.Equal(smooth, MainScript._instance.smoothTime);
        // Invisibility turns off the player's collider, drops the boost count from 2 to 1 and
        // stores its achievement.
        Tap("InvisibleButton");
        Assert.False(Find("Player").GetComponent<Collider2D>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Boost4"));
        Assert.True(PlayerPrefs.HasKey("ShiftyAchievement"));
        // After about 15 seconds the collider is back, and the button is enabled again because one
        // boost is left.
        Wait(15.2f);
        Assert.True(Find("Player").GetComponent<Collider2D>().enabled);
        Assert.True(Find("InvisibleButton").GetComponent<Collider2D>().enabled);
        NoErrors();

        // A second run dies while slow motion is active and then revives, to check that the slow
        // effect ends.
        Launch(before: () => PlayerPrefs.SetInt("Boost3", 1));
        Play();
        Tap("SlowMotionButton");
        Wait(2);
        Die();
        Wait(6);
        Tap("Revive");
        Wait(12);
        // After the revive the smoothing time is not above normal and the clock runs again.
        Assert.True(MainScript._instance.smoothTime <= smooth);
        clock = Text("TimeCount");
        Wait(2);
        Assert.NotEqual(clock, Text("TimeCount"));
    }

    [Fact]
    public void GenieTrade()
    {
        Launch();
        Wait(4);
        Tap("Genie");
        Assert.True(Active("GenieInfo"));
        Assert.Equal("1.2 M", Text("GenieCoins"));
        // The trade value is derived from the default rewards, and the trade button is fully
        // opaque while a trade is possible.
        Assert.Equal("13?", Text("TradeValue"));
        Assert.Equal(1f, Find("Trade").GetComponent<UnityEngine.UI.Button>().image.color.a);
        Assert.Equal("1.2 Million", Text("CoinsText"));
        Tap("Trade");
        Wait(1.2f);
        // Trading turns all six rewards into 13 bars, starting from 0 bars.
        Assert.Equal(13, Bars);
        Assert.All(Enumerable.Range(0, 6), i => Assert.Equal(0UL, Reward(i)));
        Assert.Equal("0", Text("CoinsText"));
        // With nothing left to trade, the coin text reads 0 and the trade button is not
        // interactable.
        Assert.False(Find("Trade").GetComponent<UnityEngine.UI.Button>().interactable);
        Tap("CloseGenieCongratulation");
        Assert.False(Active("GenieCongratulation"));
        Tap("CloseGenieInfo");
        Tap("CloseGenie");
        // Reopening the genie skips its info panel and shows a trade value of 0.
        Tap("Genie");
        Assert.False(Active("GenieInfo"));
        Assert.Equal("0?", Text("TradeValue"));
        // Engine.Tap is called directly because Game.Tap fails the test when a tap is refused, and
        // a refusal is expected here.
        Assert.False(Engine.Tap("Trade"));
        NoErrors();
    }

    [Fact]
    public void BoostShop()
    {
        // Bars are preset to 20 for buying boosts.
        Launch(before: () => PlayerPrefs.SetInt("totalSerialBars", 20));
        Wait(4);
        Tap("Boost");
        Wait(1);
        // The first boost costs 5, so buying it leaves 15 bars and one owned boost.
        Assert.Equal("5", Text("BoostPrice0"));
        Tap("BuyBoost0");
        Assert.Equal(15, Bars);
        Assert.Equal(1, PlayerPrefs.GetInt("Boost1"));
        Assert.Equal("1", Text("BoostCount0"));
        // Two taps leave 5 bars and one boost: the first tap costs 10 (15 − 10 = 5), and the
        // second cannot be paid and opens the "Oops" pop with a link to buy bars.
        Tap("BuyBoost1");
        Tap("BuyBoost1");
        Assert.Equal(5, Bars);
        Assert.Equal(1, PlayerPrefs.GetInt("Boost2"));
        Assert.True(Active("BoostInfoPop") && Active("ShopForBars"));
        Assert.StartsWith("Oops", Text("BoostInfoText"));
        NoErrors();
    }

    [Fact]
    public void ExplosiveUpgrades()
    {
        // Bomb 1 is preset at level 8 with 100 bars and an upgrade count of 4.
        Launch(before: () => { PlayerPrefs.SetInt("totalSerialBars", 100); PlayerPrefs.SetInt("Boomb1UpgradeIndex", 8); PlayerPrefs.SetInt("UpgradeexplosivesCount", 4); });
        Wait(4);
        Tap("Explosives");
        Wait(1);
        // The upgrade button for a bomb at level 8 is not interactable.
        Assert.False(Find("UpgradeExplosive1").GetComponent<UnityEngine.UI.Button>().interactable);
        Tap("UpgradeExplosive0");
        Assert.True(Active("ExplosiveConfirmPop"));
        // The confirm pop shows the price and the names and sprite for the current and next
        // levels.
        Assert.Equal("2", Text("ConfirmUpgradePrice"));
        Assert.Equal("Molotov", Text("UpgradeFromName"));
        Assert.Equal("Big Molotov", Text("UpgradeToName"));
        Assert.Equal("Molotov1", Find("UpgradeTo").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Tap("ConfirmUpgrade");
        Assert.Equal(1, PlayerPrefs.GetInt("Boomb0UpgradeIndex"));
        // Two bars are spent and one bar is added back, giving 98 + 1.
        Assert.Equal(98 + 1, Bars);
        Assert.Equal("8", Text("UpgradePrice0"));
        Assert.Equal("Big Molotov", Text("ExplosiveName0"));
        // The new level's price, name and platform sprite are updated at once, and the
        // congratulation pop and achievement follow.
        Assert.Equal("Molotov1", Find("plat0").transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Active("ExplosiveCongratulationPop"));
        Assert.True(PlayerPrefs.HasKey("MakingMovesAchievement"));
        // With 1 bar and a price of 8, the upgrade opens the "Oops" pop instead.
        PlayerPrefs.SetInt("totalSerialBars", 1);
        Tap("UpgradeExplosive0");
        Assert.StartsWith("Oops", Text("BoostInfoText"));
        NoErrors();
    }

    [Fact]
    public void StoreScreen()
    {
        // The Gluey skin is owned and five free-bar ads have been watched.
        Launch(before: () => { PlayerPrefs.SetString("GlueySkine", "OK"); PlayerPrefs.SetInt("FreeBarAdsCount", 5); });
        Wait(4);
        Tap("Store");
        Assert.True(Active("BarsPage"));
        Tap("PacksTab");
        Assert.True(Active("PacksPage") && !Active("BarsPage"));
        Tap("BarsTab");
        // A free bar adds one bar and raises the watched count from 5 to 6.
        Tap("FreeBar");
        Wait(1);
        Assert.Equal(1 + 1, Bars);
        Assert.Equal(6, PlayerPrefs.GetInt("FreeBarAdsCount"));
        // At a count of 6 another tap shows the ads pop instead of a bar.
        Tap("FreeBar");
        Assert.True(Active("AdsPop"));
        Tap("CloseAdsPop");
        Assert.False(Active("AdsPop"));
        Tap("SkinsTab");
        Assert.Equal("Select", Text("GlueyLabel"));
        // Selecting an owned skin stores index 0 and shows it; tapping again deselects it and
        // stores -1.
        Tap("SelectGluey");
        Assert.Equal("Selected", Text("GlueyLabel"));
        Assert.Equal(0, PlayerPrefs.GetInt("selectSkin"));
        Assert.True(Active("GlueySkin"));
        Tap("SelectGluey");
        Assert.Equal(-1, PlayerPrefs.GetInt("selectSkin"));
        Assert.Equal("Select", Text("GlueyLabel"));
        // ToList copies the product list before prices are set, so the loop does not walk the live
        // collection; the prices are blanked again at the end.
        foreach (GoogleProductTemplate p in AndroidInAppPurchaseManager.Client.Inventory.Products.ToList())
            AndroidInAppPurchaseManager.Client.SetPrice(p.SKU, "$0.99", 0.99f);
        Tap("RestorePurchases");
        Wait(1);
        Assert.Equal("$0.99", Text("GlueyPrice"));
        // Restoring writes each product's price to the price label and to PlayerPrefs under its
        // SKU.
        Assert.Equal("$0.99", PlayerPrefs.GetString("com.pelranix.smash.buy10bars"));
        foreach (GoogleProductTemplate p in AndroidInAppPurchaseManager.Client.Inventory.Products.ToList())
            AndroidInAppPurchaseManager.Client.SetPrice(p.SKU, "", 0);
        NoErrors();
    }

    [Fact]
    public void GooglePlayPurchases()
    {
        Launch();
        Wait(4);
        Tap("Store");
        // Unpaid purchases change nothing: no bars and no remove-ads key.
        Tap("Buy10Bars");
        Tap("RemoveAds");
        Wait(1);
        Assert.Equal(0, Bars);
        Assert.False(PlayerPrefs.HasKey("RemoveAds"));
        AN_InAppClient client = AndroidInAppPurchaseManager.Client;
        // Marking these SKUs as paid lets the following purchases succeed.
        foreach (string sku in new[] { "com.pelranix.smash.buy10bars", "com.pelranix.smash.removeads", "com.pelranix.smashdown.emeraldpack", "com.pelranix.smashdown.watery" })
            client.MarkPaid(sku);
        Tap("Buy10Bars");
        Tap("RemoveAds");
        Tap("PacksTab");
        Tap("BuyPack0");
        Wait(1);
        // The bar total after the three purchases is 10 + 1 + 50 = 61.
        Assert.Equal(10 + 1 + 50, Bars);
        // The bar purchase is consumed so it can be bought again.
        Assert.Contains("com.pelranix.smash.buy10bars", client.Consumed);
        Assert.True(PlayerPrefs.HasKey("RemoveAds") && PlayerPrefs.HasKey("Pack0") && PlayerPrefs.HasKey("GoldySkine"));
        // The Watery skin is not granted by buying; only the restore below grants it.
        Assert.False(PlayerPrefs.HasKey("WaterySkine"));
        Tap("RestorePurchases");
        Wait(1);
        Assert.True(PlayerPrefs.HasKey("WaterySkine"));
        // Every product is consumed so the client's inventory is left empty.
        client.Inventory.Products.ToList().ForEach(p => client.Consume(p.SKU));
        Wait(0.1f);
        NoErrors();
    }

    [Fact]
    public void AppStorePurchases()
    {
        Launch();
        Wait(4);
        // An unpaid purchase shows the spinner, then a failure popup, and hides the spinner again.
        Tap("IOSBuy1");
        Assert.True(Active("LoaderSpinner"));
        Wait(1);
        Assert.Equal(1, Logged("[popup] Smash Down: Your purchase was unsuccessful"));
        Assert.False(Active("LoaderSpinner"));
        // Adding SKUs to the paid list lets the next purchase and the restore succeed.
        PaymentManager.Instance.Paid.Add("com.zalsavex.smashdown.buy10bars");
        PaymentManager.Instance.Paid.Add("com.zalsavex.smashdown.goldy");
        Tap("IOSBuy1");
        Wait(1);
        Assert.Equal(10 + 1, Bars);
        Tap("IOSRestore");
        Wait(0.5f);
        Assert.True(PlayerPrefs.HasKey("GoldySkine"));
        Assert.Equal(1, Logged("Restore Compleated"));
        // A product not in the paid list fails with a transaction popup.
        ExampleIOSinApp.init();
        ExampleIOSinApp.buyItem("com.zalsavex.smashdown.removeads");
        Wait(1);
        Assert.Equal(1, Logged("[popup] Transaction Failed"));
        // The paid list is cleared so no other test sees these purchases.
        PaymentManager.Instance.Paid.Clear();
        NoErrors();
    }

    /// <summary>
    /// Each wheel slot's kind: "bars" means the bar total, a digit means that reward index, and "-"
    /// means nothing is owned.
    /// </summary>
    static readonly string[] PrizeKind = { "bars", "bars", "0", "2", "5", "bars", "bars", "3", "2", "-", "bars", "bars", "5", "4" };
    /// <summary>
    /// The amount each wheel slot adds, indexed the same way as the kinds.
    /// </summary>
    static readonly ulong[] PrizeAmount = { 1, 5, 5000000, 500000000, 10, 30, 50, 500000, 5000000000, 0, 100, 500, 100, 3000 };

    /// <summary>
    /// Reads the owned amount for a kind, using Bars, 0 or Reward accordingly.
    /// </summary>
    static ulong Owned(string kind) { return kind == "bars" ? (ulong)Bars : kind == "-" ? 0 : Reward(int.Parse(kind)); }

    [Fact]
    public void DailySpin()
    {
        Launch();
        Wait(4);
        Tap("Rewards");
        Wait(1);
        // The open wheel sits at y 1.5.
        Assert.Equal(1.5f, Find("WheelHolder").transform.position.y, 2);
        // A swipe spins the wheel and counts one spin.
        Engine.Swipe(200);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalSpins"));
        // The loop is capped at 900 steps while waiting for the win pop.
        for (int i = 0; i < 60 * 15 && !Active("WinPop"); i++) Engine.Step();
        // Single checks that exactly one prize item is shown.
        int prize = Enumerable.Range(0, 14).Single(i => Active("WinItem" + i));
        // The prize label must match that slot's value in the shop's short form.
        Assert.Equal(ShopScreenScript._instace.ConvertValToSortForm(ulong.Parse(new[] { "1", "5", "5000000", "500000000", "10", "30", "50", "500000", "5000000000", "1", "100", "500", "100", "3000" }[prize])), Text("Prize" + prize));
        ulong before = Owned(PrizeKind[prize]);
        // The double is only offered when its button is active, so the expected gain is doubled
        // only then.
        ulong times = Active("DoublePrize") ? 2UL : 1UL;
        if (times == 2)
        {
            Tap("DoublePrize");
            Wait(1);
        }
        Tap("CollectPrize");
        // For slot 4, kind "5" with amount 10 and a doubled prize, Reward(5) grows by 20.
        Assert.Equal(before + times * PrizeAmount[prize], Owned(PrizeKind[prize]));
        Wait(2.5f);
        // After collecting, the wheel moves back to y 10 and the prize item is hidden.
        Assert.Equal(10f, Find("WheelHolder").transform.position.y, 2);
        Assert.False(Active("WinItem" + prize));
        NoErrors();
    }

    [Fact]
    public void TimedResetsAndOffers()
    {
        DateTime today = DateTime.Today;
        // A stored date of today with six watched free-bar ads means the daily reset is due.
        Launch(before: () => { PlayerPrefs.SetString("DateAndTime", "" + today); PlayerPrefs.SetInt("FreeBarAdsCount", 6); });
        Wait(3);
        // The reset zeroes the ad count and moves the stored date two days ahead.
        Assert.Equal(0, PlayerPrefs.GetInt("FreeBarAdsCount"));
        Assert.Equal(today.AddDays(2), DateTime.Parse(PlayerPrefs.GetString("DateAndTime")));
        Assert.True(Find("WheelHolder").transform.position.y < 5);
        // The daily spin delay is worked out from the same target date and offset; the range
        // allows for seconds spent since this line ran.
        int expected = (int)((today.AddDays(2) - DateTime.Now).TotalSeconds - 16200);
        string daily = Engine.Output.Single(l => l.Contains("earned a spin"));
        // The delay is the number after " in " on the log line.
        Assert.InRange(int.Parse(daily.Split(" in ")[1].Split(' ')[0]), expected - 5, expected + 1);
        Assert.Equal(1, Logged("in 604800 s"));

        // This launch is marked as a second one, with ten game overs and a pack timer started ten
        // hours ago at pack index 1.
        Relaunch(() =>
        {
            TimeManager.isSecoundTime = true;
            PlayerPrefs.SetInt("GameOverCountForAds", 10);
            PlayerPrefs.SetString("PackTime", DateTime.Now.AddHours(-10).ToString());
            PlayerPrefs.SetInt("PackIndex", 1);
        });
        Wait(1);
        // Both the custom ad pop and the special offer show, with the ruby pack rather than the
        // emerald one.
        Assert.True(Active("CustomAdsPop") && Active("SpecialOfferPop") && Active("RubyOffer") && !Active("EmeraldOffer"));
        Assert.StartsWith("05:59:5", Text("OfferTimer"));
        // Showing the offer advances the pack index to 2 and sets the no-bars flag.
        Assert.Equal(2, PlayerPrefs.GetInt("PackIndex"));
        Assert.Equal("Y", PlayerPrefs.GetString("PackForNoBars"));
        Tap("CloseSpecialOffer");
        // Tapping the no-bars pack shows the sapphire offer and deletes the flag.
        Tap("PackForNoBars");
        Assert.True(Active("SapphireOffer"));
        Assert.False(PlayerPrefs.HasKey("PackForNoBars"));
        NoErrors();
    }

    [Fact]
    public void Notifications()
    {
        Launch();
        Wait(3);
        // The first launch asks for notification permission once and sets up push once.
        Assert.Equal(1, Logged("[notification] permission asked"));
        Assert.Equal(1, Logged("[push] OneSignal set up"));
        var manager = SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance;
        // The daily and weekly notification ids are stored in PlayerPrefs and both are scheduled.
        int daily = PlayerPrefs.GetInt("DailyNotificationid"), week = PlayerPrefs.GetInt("WeekNotificationid");
        Assert.True(manager.Scheduled.ContainsKey(daily) && manager.Scheduled.ContainsKey(week));
        // The test notification is stored under "id" and scheduled with a time of 5.
        Tap("TestNotification");
        int test = PlayerPrefs.GetInt("id");
        Assert.Equal(5, manager.Scheduled[test].Time);
        // Relaunching as if opened from that notification shows a toast, logs the id, cancels the
        // old weekly notification and schedules a new one.
        Relaunch(() => AndroidNotificationManager.LaunchNotificationId = test);
        Wait(3);
        Assert.Equal(1, Logged("[toast] Find it"));
        Assert.Equal(1, Logged("App was laucnhed with notification id:" + test));
        Assert.Equal(1, Logged("[notification] cancelled " + week));
        Assert.Equal(1, Logged("in 604800 s"));
        // The new weekly id differs from all three earlier ids.
        Assert.DoesNotContain(PlayerPrefs.GetInt("WeekNotificationid"), new[] { daily, week, test });
        // Delivering the daily notification removes its stored id.
        ISN_LocalNotificationsController.Deliver(daily);
        Assert.False(PlayerPrefs.HasKey("DailyNotificationid"));
        NoErrors();
    }

    [Fact]
    public void LeaderboardsAndAchievements()
    {
        // Score, bars, level progress and platform total are preset so the boards have values to
        // submit.
        Launch(before: () => { PlayerPrefs.SetInt("BestScore", 1000000); PlayerPrefs.SetInt("totalSerialBars", 10); PlayerPrefs.SetInt("LevelProgress", 300); PlayerPrefs.SetInt("TotalPateformPassed", 40); });
        Wait(4);
        Tap("Leaderboard");
        Tap("Achievements");
        Assert.Equal(1, Logged("[games] Google Play achievements"));
        Tap("PlayGamesSubmitOnInit");
        // Submitting on init sends the preset best score to the leaderboard.
        Assert.Equal(1000000, GooglePlayManager.Instance.GetLeaderBoard(LeaderBordForAndroid.LEADERBOARD_ID).CurrentPlayerScore[0].LongScore);
        // Upgrading an explosive registers the first achievement.
        Tap("Explosives");
        Tap("UpgradeExplosive0");
        Tap("ConfirmUpgrade");
        Assert.True(GameCenterManager.Achievements.ContainsKey("achievement_ItBegins"));
        Tap("GameCenterSubmitScores");
        Wait(0.1f);
        Tap("GameCenterBoards");
        // Each board logs its value; total XP and total platforms match the preset 300 and 40.
        Assert.Equal(1, Logged("[games] Game Center board highestscore: 0"));
        Assert.Equal(1, Logged("[games] Game Center board leaderbord_totalxp: 300"));
        Assert.Equal(1, Logged("[games] Game Center board leaderbord_totalplatforms: 40"));
        Tap("GameCenterAchievements");
        Assert.Equal(1, Logged("[games] Game Center achievements: "));
        // The connect button toggles: the first tap disconnects and the second reconnects shortly
        // after.
        Tap("PlayGamesConnect");
        Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
        Tap("PlayGamesConnect");
        Wait(0.1f);
        Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
        NoErrors();
    }

    [Fact]
    public void SoundAndMusic()
    {
        Launch();
        Wait(4);
        Tap("Sound");
        // Turning sound off stores "off", changes the sprite and mutes the effects source; music
        // mutes separately.
        Assert.Equal("off", PlayerPrefs.GetString("sound"));
        Assert.Equal("SoundOff", Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(SoundManager.instance.sfxAudioSource.mute);
        Tap("Music");
        Assert.True(SoundManager.instance.bgAudioSource.mute);
        Tap("Play");
        Wait(3);
        // With music off, starting a run logs no music.
        Assert.Equal(0, Logged("[sound] MusicSource"));
        Tap("Sound");
        Assert.Equal("on", PlayerPrefs.GetString("sound"));
        Assert.Equal("SoundOn", Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
        // Exactly one button click is logged during the whole test.
        Assert.Equal(1, Logged("[sound] EffectSource: ButtonClick"));
        NoErrors();
    }

    [Fact]
    public void SocialAndCustomAdPops()
    {
        // A game-over count of 20 on a second launch shows the custom ad with its text and icon.
        Launch(before: () => { TimeManager.isSecoundTime = true; PlayerPrefs.SetInt("GameOverCountForAds", 20); });
        Wait(1);
        Assert.Equal("Try our other game and get a surprise!", Text("CustomAdsText"));
        Assert.Equal("CustomAdIcon1", Find("CustomAdsIcon").GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Tapping it opens a link, logged once.
        Tap("ViewCustomAds");
        Assert.Equal(1, Logged("[device] open url https://example.com/offers/1"));
        // A count of 30 shows a social button instead of the custom ad.
        Relaunch(() => { TimeManager.isSecoundTime = true; PlayerPrefs.SetInt("GameOverCountForAds", 30); });
        Wait(1);
        Assert.True(Active("Twitter") && !Active("Instagram") && !Active("CustomAdsIcon"));
        // Following the social link awards 50 bars, shows a popup and closes the pop.
        Tap("Twitter");
        Assert.Equal(1, Logged("[device] open url https://twitter.com/"));
        Assert.Equal(1, Logged("[popup] Smash Down: Congrats! You have been awarded 50 Cereal Bar"));
        Assert.Equal(50, Bars);
        Assert.False(Active("CustomAdsPop"));
        NoErrors();
    }

    [Fact]
    public void RewardTableFromTheSheet()
    {
        // The sheet address is set before Launch because Fresh copies it into the scene; finally
        // clears it so later launches use none.
        using (SheetServer server = new SheetServer())
        {
            sheet = server.Url;
            try
            {
                Launch();
                Advertisement.Ready = false;
                RewardBasedVideoAd.Loaded = false;
                // The loop is capped at 600 steps while waiting for the sheet to arrive and fill
                // the data rows.
                for (int i = 0; i < 600 && !(Engine.Output.Contains("r1c1") && DataManagerScript._instace.Data.Count > 1); i++) Engine.Step();
                Assert.Equal(12, DataManagerScript._instace.Data.Count);
                Play();
                Die();
                Wait(2.6f);
                Tap("Collect");
                Wait(2);
                int bomb = DataManagerScript._instace.index;
                // With sheet data the coin reward lies between 1100 and 2000 per bomb number; bomb
                // 3 gives 3300 to 6000, and reward 5 is 7.
                Assert.InRange(DataManagerScript._instace.CurrentRewads[0], 1100UL * (ulong)bomb, 2000UL * (ulong)bomb);
                Assert.Equal(7UL, DataManagerScript._instace.CurrentRewads[5]);
            }
            finally { sheet = string.Empty; }
        }
        NoErrors();
    }

    [Fact]
    public void TallScreens()
    {
        try
        {
            // The height is set before the scene loads, and finally restores 1920 for the other
            // tests.
            Launch(before: () => Screen.height = 2400);
            Wait(0.5f);
            Camera cam = Find("Main Camera").GetComponent<Camera>();
            // On a 2400-high screen the camera, canvas scaling and button positions are adjusted
            // as shown.
            Assert.Equal(0.9f, cam.rect.height);
            Assert.Equal(6f, cam.orthographicSize);
            Assert.Equal(0.74f, Find("Canvas").GetComponent<UnityEngine.UI.CanvasScaler>().matchWidthOrHeight);
            Assert.Equal(1.9f, MainScript._instance.posXforPowerUps, 3);
            Assert.Equal(3.7f, ShopScreenScript._instace.startUpScreenScript.posForTable, 3);
            Assert.Equal(4.15f, Find("BuyBarButton").transform.position.y, 3);
            Wait(4);
            // The sound button sits lower than the -4.3 it has at 1920.
            Assert.Equal(-5.05f, Find("Sound").transform.position.y, 2);
        }
        finally { Screen.height = 1920; }
        NoErrors();
    }

    [Fact]
    public void ScreenPieces()
    {
        Launch();
        Wait(0.2f);
        // The corner markers are symmetric about x 0, with the top at y 5.
        Assert.Equal(-2.8125f, Find("TopLeftCorner").transform.position.x, 3);
        Assert.Equal(5f, Find("TopLeftCorner").transform.position.y, 3);
        Assert.Equal(2.8125f, Find("BottomRightCorner").transform.position.x, 3);
        float ray = Find("SunRays").transform.eulerAngles.z;
        float sky = Find("Sky").transform.position.x;
        Wait(4.5f);
        // Over 4.5 seconds the sun rays rotate, the sky scrolls and the clouds move.
        Assert.NotEqual(ray, Find("SunRays").transform.eulerAngles.z);
        Assert.NotEqual(sky, Find("Sky").transform.position.x);
        Assert.True(Find("Cloud0").transform.position.x > -3);
        Assert.True(Find("ShinyCoin").GetComponent<CoinSineyEffact>().coinMat.floats.ContainsKey("_ShineLocation"));
        // The bubbles start at zero scale.
        Assert.Equal(Vector3.zero.x, Find("Bubbles").transform.localScale.x);
        Vector3 play = Find("Play").transform.localScale;
        Wait(0.5f);
        // The play button's scale keeps changing while it waits.
        Assert.NotEqual(play.x, Find("Play").transform.localScale.x);
        Tap("Genie");
        // Staying on the genie screen for about five seconds opens the hint pop.
        Wait(5.1f);
        Assert.True(Active("GenieHintPop"));
        // Call invokes the press handler through reflection without a tap, and the button scales
        // to 1.05.
        Call(Find("Store").GetComponent<ButtonXX>(), "OnMouseDown");
        Assert.Equal(1.05f, Find("Store").transform.localScale.x, 3);
        Play();
        Die();
        // The camera position keeps changing right after the blast because of the shake.
        Vector3 shaken = Find("Main Camera").transform.position;
        Wait(0.1f);
        Assert.NotEqual(shaken.x, Find("Main Camera").transform.position.x);
        NoErrors();
    }

    [Fact]
    public void FallingBombs()
    {
        Launch();
        // Counts only active objects with that name.
        Func<string, int> count = name => Engine.AllObjects().Count(o => o.name == name && o.activeInHierarchy);
        Wait(1);
        // One falling bomb is spinning at an angular velocity of at least 10.
        Assert.Equal(1, count("FallingBomb"));
        Assert.True(Engine.AllObjects().First(o => o.name == "FallingBomb" && o.activeInHierarchy).GetComponent<Rigidbody>().angularVelocity.z >= 10);
        Wait(2.2f);
        // About three seconds in there is one falling bomb and one explosion; a second later the
        // explosion is gone.
        Assert.Equal(1, count("FallingBomb"));
        Assert.Equal(1, count("Explosion"));
        Wait(1);
        Assert.Equal(0, count("Explosion"));
        NoErrors();
    }
}
