/*
 * Grants one-time achievement rewards, reports unlocks, and turns progress values into level-ups.
 * Each achievement method is guarded by a PlayerPrefs key that has the method's own name, so its
 * rewards run once per saved profile. It then adds to DataManagerScript reward slots, the shop
 * bar, boost counters or skin flags, and passes an entry of AchiveIds to LeaderBordIOS.
 * ChangeLevelProgress adds experience, submits scores through LeaderBordForAndroid and raises
 * LevelProgressIndex against LevelsInfo, firing level milestones, while the two falling trackers
 * fire distance and platform milestones. Start seeds LevelProgressIndex and TotalFall, which
 * ChangeLevelProgress and TrackFallingCouting read.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One experience threshold in LevelsInfo: ChangeLevelProgress levels up once total progress is
/// strictly greater than the XpForLevel of the entry at the current LevelProgressIndex.
/// </summary>
[System.Serializable]
public class LevelsXp
{
	/// <summary>
	/// Unsigned, so the int progress from PlayerPrefs is cast to ulong before it is compared with
	/// this value.
	/// </summary>
	public ulong XpForLevel;
	public string LevelName="Level ";
}

/// <summary>
/// Store ids for one achievement; of its fields, only AchivementAndroidId is read in this file, and
/// every unlock passes it to LeaderBordIOS.
/// </summary>
[System.Serializable]
public class AchivementIds
{
	public string AchivementName = " ";
	public string AchivementAndroidId = string.Empty;
	public string AchivementIosId = string.Empty;
}

public class AchievementCollectionScript : MonoBehaviour
{
	/// <summary>
	/// Indexed directly by LevelProgressIndex, which starts at 1, so it needs an entry for every
	/// index the player can reach; an index past the end makes the List indexer throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public List<LevelsXp> LevelsInfo;
	/// <summary>
	/// Each achievement method reads a fixed slot, 0 to 41 in declaration order, except
	/// TheCrustAchievement, which reads 42; the array therefore needs at least 43 entries, or that
	/// method throws IndexOutOfRangeException.
	/// </summary>
	public AchivementIds[] AchiveIds;

	/// <summary>
	/// Writes defaults only when the keys are absent, so existing saves keep their values; on a
	/// fresh profile LevelProgressIndex starts at 1, so the first threshold checked is
	/// LevelsInfo[1], not LevelsInfo[0].
	/// </summary>
	private void Start()
	{
		if (!PlayerPrefs.HasKey("LevelProgressIndex"))
		{
			PlayerPrefs.SetInt("LevelProgressIndex",1);
		}
		if (!PlayerPrefs.HasKey("TotalFall"))
		{
			PlayerPrefs.SetInt("TotalFall",0);
		}
	}
	/// <summary>
	/// Checking the key and writing "YES" at once makes the body run at most once while the key
	/// exists. Because the flag is written before the rewards and the unlock call, a later step
	/// that throws is not retried on the next call. Every achievement method below follows this
	/// pattern. This one is reached when LevelProgressIndex becomes 2.
	/// </summary>
	public void LevelUpAchievement()
	{
		if (!PlayerPrefs.HasKey("LevelUpAchievement"))
		{
			PlayerPrefs.SetString("LevelUpAchievement","YES");
			Debug.Log("Level Up Achivement : ");
			DataManagerScript._instace.SetOfRewads[0] += 5000;
			DataManagerScript._instace.SetRewadsToPlayerprabs ();
			int _index = 0;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Reached from both trackers: TrackFallingCouting on any single fall over 20, and
	/// TrackFallingCoutingV2 on a value of exactly 20.
	/// </summary>
	public void FallRookieAchievement()
	{
		if (!PlayerPrefs.HasKey("FallRookieAchievement"))
		{
			PlayerPrefs.SetString("FallRookieAchievement","YES");
			// The amount passed to the shop bar method differs per achievement, ranging here from
			// 1 up to 100.
			ShopScreenScript._instace.IncressOrDecressBarAndSave(1);
			int _index = 1;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired by TrackFallingCouting once the total fall reaches 200, and by TrackFallingCoutingV2
	/// when TotalPateformPassed equals exactly 200.
	/// </summary>
	public void KeepFallingAchievement()
	{
		if (!PlayerPrefs.HasKey("KeepFallingAchievement"))
		{
			PlayerPrefs.SetString("KeepFallingAchievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 5000;
			DataManagerScript._instace.SetRewadsToPlayerprabs ();
			int _index = 2;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}

	/// <summary>
	/// Reads AchiveIds[42] directly instead of through a local index; PlayerPrefs.GetInt returns 0
	/// for a missing Boost2 key, so the first grant leaves it at 1.
	/// </summary>
	public void TheCrustAchievement()
	{
		if (!PlayerPrefs.HasKey("TheCrustAchievement"))
		{
			PlayerPrefs.SetString("TheCrustAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (1);
			PlayerPrefs.SetInt ("Boost2", PlayerPrefs.GetInt ("Boost2") + 1);
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[42].AchivementAndroidId);
		}
	}
	public void ItBeginsAchievement()
	{
		if (!PlayerPrefs.HasKey("ItBeginsAchievement"))
		{
			PlayerPrefs.SetString("ItBeginsAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave(1);
			int _index = 3;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Grants 10 to the shop bar, 3 Boost2 and 1 Boost4. Boost counters are read and then written
	/// back, so they add up with earlier grants.
	/// </summary>
	public void PurchaseAchievement()
	{
		if (!PlayerPrefs.HasKey("PurchaseAchievement"))
		{
			PlayerPrefs.SetString("PurchaseAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (10);
			PlayerPrefs.SetInt ("Boost2", PlayerPrefs.GetInt ("Boost2") + 3);
			PlayerPrefs.SetInt ("Boost4", PlayerPrefs.GetInt ("Boost4") + 1);
			int _index = 4;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Sets the GlueySkine flag to "OK". TenKAchievement writes the same flag, so whichever fires
	/// first unlocks it, and the later write changes nothing.
	/// </summary>
	public void KiloHeroAchievement()
	{
		if (!PlayerPrefs.HasKey("KiloHeroAchievement"))
		{
			PlayerPrefs.SetString("KiloHeroAchievement","YES");
			Debug.Log("Unlock Glue Skin");
			PlayerPrefs.SetString ("GlueySkine", "OK");
			int _index = 5;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Reached when LevelProgressIndex becomes 10. The level milestones add to reward slots 3, 4
	/// and 5.
	/// </summary>
	public void Level10Achievement()
	{
		if (!PlayerPrefs.HasKey("Level10Achievement"))
		{
			PlayerPrefs.SetString("Level10Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 100000;
			DataManagerScript._instace.SetOfRewads[4] += 1000;
			DataManagerScript._instace.SetOfRewads[5] += 3;
			DataManagerScript._instace.SetRewadsToPlayerprabs ();

			int _index = 6;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void UntoldRichesAchievement()
	{
		if (!PlayerPrefs.HasKey("UntoldRichesAchievement"))
		{
			PlayerPrefs.SetString("UntoldRichesAchievement","YES");
			PlayerPrefs.SetInt ("Boost4", PlayerPrefs.GetInt ("Boost4") + 3);
			int _index = 7;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void RemoveAdsAchievement()
	{
		if (!PlayerPrefs.HasKey("RemoveAdsAchievement"))
		{
			PlayerPrefs.SetString("RemoveAdsAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (50);
			int _index = 8;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void JuicyAchievement()
	{
		if (!PlayerPrefs.HasKey("JuicyAchievement"))
		{
			PlayerPrefs.SetString("JuicyAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (5);
			int _index = 9;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void ShiftyAchievement()
	{
		if (!PlayerPrefs.HasKey("ShiftyAchievement"))
		{
			PlayerPrefs.SetString("ShiftyAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (5);
			int _index = 10;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void BrainyAchievement()
	{
		if (!PlayerPrefs.HasKey("BrainyAchievement"))
		{
			PlayerPrefs.SetString("BrainyAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (1);
			int _index = 11;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void MakingMovesAchievement()
	{
		if (!PlayerPrefs.HasKey("MakingMovesAchievement"))
		{
			PlayerPrefs.SetString("MakingMovesAchievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 5000;
			DataManagerScript._instace.SetOfRewads[4] += 1000;
			DataManagerScript._instace.SetOfRewads[5] += 30;

			int _index = 12;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired only by TrackFallingCoutingV2 when its value is exactly 50.
	/// </summary>
	public void RockBottomAchievement()
	{
		if (!PlayerPrefs.HasKey("RockBottomAchievement"))
		{
			PlayerPrefs.SetString("RockBottomAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (10);
			int _index = 13;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Across indices 10 to 100, slot 5 grows 3, 9, 100, 200, 400, 600, 800, 1000, 2000, 5000,
	/// while slot 3 stays between 5000 and 100000.
	/// </summary>
	public void Level20Achievement()
	{
		if (!PlayerPrefs.HasKey("Level20Achievement"))
		{
			PlayerPrefs.SetString("Level20Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 5000;
			DataManagerScript._instace.SetOfRewads[4] += 3000;
			DataManagerScript._instace.SetOfRewads[5] += 9;

			int _index = 14;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired when TotalPateformPassed equals exactly 10000 during TrackFallingCoutingV2.
	/// </summary>
	public void TenKAchievement()
	{
		if (!PlayerPrefs.HasKey("TenKAchievement"))
		{
			PlayerPrefs.SetString("TenKAchievement","YES");
			PlayerPrefs.SetString ("GlueySkine", "OK");
			int _index = 15;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Grants 5 each of Boost3 and Boost4; as in every boost grant here, a missing key counts as 0.
	/// </summary>
	public void FurtherVenturesAchievement()
	{
		if (!PlayerPrefs.HasKey("FurtherVenturesAchievement"))
		{
			PlayerPrefs.SetString("FurtherVenturesAchievement","YES");

			PlayerPrefs.SetInt ("Boost3", PlayerPrefs.GetInt ("Boost3") + 5);
			PlayerPrefs.SetInt ("Boost4", PlayerPrefs.GetInt ("Boost4") + 5);
			int _index = 16;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void SonicBoomAchievement()
	{
		if (!PlayerPrefs.HasKey("SonicBoomAchievement"))
		{
			PlayerPrefs.SetString("SonicBoomAchievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 10000;
			DataManagerScript._instace.SetOfRewads[4] += 2000;
			DataManagerScript._instace.SetOfRewads[5] += 60;

			int _index = 17;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired by TrackFallingCoutingV2 at a value of exactly 100.
	/// </summary>
	public void FurtherBelowAchievement()
	{
		if (!PlayerPrefs.HasKey("FurtherBelowAchievement"))
		{
			PlayerPrefs.SetString("FurtherBelowAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (15);
			int _index = 18;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level30Achievement()
	{
		if (!PlayerPrefs.HasKey("Level30Achievement"))
		{
			PlayerPrefs.SetString("Level30Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 1000;
			DataManagerScript._instace.SetOfRewads[5] += 100;

			int _index = 19;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired at exactly 100000 platforms passed; sets the ketchupSkine flag.
	/// </summary>
	public void HundredKAchievement()
	{
		if (!PlayerPrefs.HasKey("HundredKAchievement"))
		{
			PlayerPrefs.SetString("HundredKAchievement","YES");
			PlayerPrefs.SetString ("ketchupSkine", "OK"); 
			int _index = 20;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void BoomAchievement()
	{
		if (!PlayerPrefs.HasKey("BoomAchievement"))
		{
			PlayerPrefs.SetString("BoomAchievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 4000;
			DataManagerScript._instace.SetOfRewads[5] += 120;

			int _index = 21;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Combines 5 each of Boost3 and Boost4 with a shop bar grant of 50.
	/// </summary>
	public void YouNUTTERAchievement()
	{
		if (!PlayerPrefs.HasKey("YouNUTTERAchievement"))
		{
			PlayerPrefs.SetString("YouNUTTERAchievement","YES");

			PlayerPrefs.SetInt ("Boost3", PlayerPrefs.GetInt ("Boost3") + 5);
			PlayerPrefs.SetInt ("Boost4", PlayerPrefs.GetInt ("Boost4") + 5);
			ShopScreenScript._instace.IncressOrDecressBarAndSave (50);
			int _index = 22;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level40Achievement()
	{
		if (!PlayerPrefs.HasKey("Level40Achievement"))
		{
			PlayerPrefs.SetString("Level40Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 2000;
			DataManagerScript._instace.SetOfRewads[5] += 200;

			int _index = 23;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void KimJungJungAchievement()
	{
		if (!PlayerPrefs.HasKey("KimJungJungAchievement"))
		{
			PlayerPrefs.SetString("KimJungJungAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (1);
			int _index = 24;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired by TrackFallingCoutingV2 at a value of exactly 150.
	/// </summary>
	public void BakingSodaAchievement()
	{
		if (!PlayerPrefs.HasKey("BakingSodaAchievement"))
		{
			PlayerPrefs.SetString("BakingSodaAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (20);
			int _index = 25;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level50Achievement()
	{
		if (!PlayerPrefs.HasKey("Level50Achievement"))
		{
			PlayerPrefs.SetString("Level50Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 4000;
			DataManagerScript._instace.SetOfRewads[5] += 400;

			int _index = 26;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired at exactly 1000000 platforms passed; sets the GoldySkine flag.
	/// </summary>
	public void MILLIONAIREAchievement()
	{
		if (!PlayerPrefs.HasKey("MILLIONAIREAchievement"))
		{
			PlayerPrefs.SetString("MILLIONAIREAchievement","YES");
			PlayerPrefs.SetString ("GoldySkine", "OK");
			int _index = 27;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void MadmanonthelooseAchievement()
	{
		if (!PlayerPrefs.HasKey("MadmanonthelooseAchievement"))
		{
			PlayerPrefs.SetString("MadmanonthelooseAchievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 8000;
			DataManagerScript._instace.SetOfRewads[5] += 240;

			int _index = 28;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// The largest boost grant, 10 each of Boost3 and Boost4, plus 100 to the shop bar.
	/// </summary>
	public void PyromaniacAchievement()
	{
		if (!PlayerPrefs.HasKey("PyromaniacAchievement"))
		{
			PlayerPrefs.SetString("PyromaniacAchievement","YES");

			PlayerPrefs.SetInt ("Boost3", PlayerPrefs.GetInt ("Boost3") + 10);
			PlayerPrefs.SetInt ("Boost4", PlayerPrefs.GetInt ("Boost4") + 10);
			ShopScreenScript._instace.IncressOrDecressBarAndSave (100);
			int _index = 29;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level60Achievement()
	{
		if (!PlayerPrefs.HasKey("Level60Achievement"))
		{
			PlayerPrefs.SetString("Level60Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 6000;
			DataManagerScript._instace.SetOfRewads[5] += 600;

			int _index = 30;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired at a distance value of exactly 200; a platform count of 200 fires
	/// KeepFallingAchievement instead.
	/// </summary>
	public void AddictAchievement()
	{
		if (!PlayerPrefs.HasKey("AddictAchievement"))
		{
			PlayerPrefs.SetString("AddictAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (25);
			int _index = 31;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level70Achievement()
	{
		if (!PlayerPrefs.HasKey("Level70Achievement"))
		{
			PlayerPrefs.SetString("Level70Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 8000;
			DataManagerScript._instace.SetOfRewads[5] += 800;

			int _index = 32;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired at exactly 5000000 platforms passed; sets the RainbowSkine flag.
	/// </summary>
	public void ThisisgettingridiculousAchievement()
	{
		if (!PlayerPrefs.HasKey("ThisisgettingridiculousAchievement"))
		{
			PlayerPrefs.SetString("ThisisgettingridiculousAchievement","YES");
			PlayerPrefs.SetString ("RainbowSkine", "OK"); 
			int _index = 33;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void FatRocketManAchievement()
	{
		if (!PlayerPrefs.HasKey("FatRocketManAchievement"))
		{
			PlayerPrefs.SetString("FatRocketManAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (100);
			int _index = 34;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level80Achievement()
	{
		if (!PlayerPrefs.HasKey("Level80Achievement"))
		{
			PlayerPrefs.SetString("Level80Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 10000;
			DataManagerScript._instace.SetOfRewads[5] += 1000;

			int _index = 35;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired by TrackFallingCoutingV2 at a value of exactly 300.
	/// </summary>
	public void GetalifeAchievement()
	{
		if (!PlayerPrefs.HasKey("GetalifeAchievement"))
		{
			PlayerPrefs.SetString("GetalifeAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (30);
			int _index = 36;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}


	/// <summary>
	/// Fired at exactly 10000000, the highest platform milestone checked.
	/// </summary>
	public void YouarejustCHRASHAchievement()
	{
		if (!PlayerPrefs.HasKey("YouarejustCHRASHAchievement"))
		{
			PlayerPrefs.SetString("YouarejustCHRASHAchievement","YES");
			PlayerPrefs.SetString ("WaterySkine", "OK");
			int _index = 37;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	public void Level90Achievement()
	{
		if (!PlayerPrefs.HasKey("Level90Achievement"))
		{
			PlayerPrefs.SetString("Level90Achievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 20000;
			DataManagerScript._instace.SetOfRewads[5] += 2000;

			int _index = 38;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Fired at a value of exactly 500, the largest distance milestone.
	/// </summary>
	public void WtfAchievement()
	{
		if (!PlayerPrefs.HasKey("WtfAchievement"))
		{
			PlayerPrefs.SetString("WtfAchievement","YES");
			ShopScreenScript._instace.IncressOrDecressBarAndSave (50);
			int _index = 39;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// The only method that touches all four boost counters, adding 5 to each; it also grants 100
	/// to the shop bar.
	/// </summary>
	public void WORLDENDINGAchievement()
	{
		if (!PlayerPrefs.HasKey("WORLDENDINGAchievement"))
		{
			PlayerPrefs.SetString("WORLDENDINGAchievement","YES");
			PlayerPrefs.SetInt ("Boost1", PlayerPrefs.GetInt ("Boost1") + 5);
			PlayerPrefs.SetInt ("Boost2", PlayerPrefs.GetInt ("Boost2") + 5);
			PlayerPrefs.SetInt ("Boost3", PlayerPrefs.GetInt ("Boost3") + 5);
			PlayerPrefs.SetInt ("Boost4", PlayerPrefs.GetInt ("Boost4") + 5);
			ShopScreenScript._instace.IncressOrDecressBarAndSave (100);
			int _index = 40;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Reached when LevelProgressIndex becomes 100, the last level milestone.
	/// </summary>
	public void WHATDOUMEANAchievement()
	{
		if (!PlayerPrefs.HasKey("WHATDOUMEANAchievement"))
		{
			PlayerPrefs.SetString("WHATDOUMEANAchievement","YES");
			DataManagerScript._instace.SetOfRewads[3] += 20000;
			DataManagerScript._instace.SetOfRewads[4] += 50000;
			DataManagerScript._instace.SetOfRewads[5] += 5000;

			int _index = 41;
			LeaderBordIOS._instanse.UnlockAchivements(AchiveIds[_index].AchivementAndroidId);
		}
	}
	/// <summary>
	/// Adds experience, reports the new totals, then levels up at most once per call: if val pushes
	/// progress past several thresholds, the index still advances by only one, and the rest wait
	/// for later calls. Example: at index 1 with XpForLevel 100 and stored progress 95, a val of
	/// 10.4 rounds to 10, giving 105; 100 &lt; 105, so the index becomes 2 and LevelUpAchievement
	/// fires.
	/// </summary>
	public void ChangeLevelProgress(float val)
	{
		// Mathf.RoundToInt rounds a half to the even integer, so 2.5 adds 2 and 3.5 adds 4; a
		// negative val lowers the stored progress.
		PlayerPrefs.SetInt("LevelProgress",PlayerPrefs.GetInt("LevelProgress",0)+Mathf.RoundToInt(val));
		// All three submissions read the values as they are stored now, including the progress
		// just written.
		LeaderBordForAndroid._instanse.SubmitHighestScore(PlayerPrefs.GetInt("HighScorePlateform"));
		LeaderBordForAndroid._instanse.SubmitLeaderbordScoreTotalPassedPlateform(PlayerPrefs.GetInt("TotalPateformPassed"));
		LeaderBordForAndroid._instanse.SubmitTotalXp(PlayerPrefs.GetInt("LevelProgress"));
		Debug.Log("Total Progress (Total Xp) : " + PlayerPrefs.GetInt("LevelProgress"));
		Debug.Log("Higest Score : "+PlayerPrefs.GetInt("HighScorePlateform"));
		Debug.Log("Total Plateform Passed  : "+PlayerPrefs.GetInt("TotalPateformPassed"));
		// Indexes LevelsInfo with the index before any increment, so this log line also throws
		// when the index is past the list.
		Debug.Log(" Progress : "+ PlayerPrefs.GetInt("LevelProgress",0)+ "  Val : "+val+ " Current Progress: "+LevelsInfo[PlayerPrefs.GetInt("LevelProgressIndex")].XpForLevel);


		// Strict comparison: progress equal to the threshold does not level up.
		if (LevelsInfo[PlayerPrefs.GetInt("LevelProgressIndex")].XpForLevel < (ulong)PlayerPrefs.GetInt("LevelProgress"))
		{
			MainScript._instance.LevelUpAnimationInvoker();
			Debug.Log("Level Up");
			// Incremented before the milestone checks, so they compare against the new index.
			PlayerPrefs.SetInt("LevelProgressIndex",PlayerPrefs.GetInt("LevelProgressIndex")+1);
			// Exact equality on the new index. Since it rises by one per level-up here, each
			// milestone value is met once as the index passes it, and other indices fire nothing.
			if (PlayerPrefs.GetInt("LevelProgressIndex") == 2) 
			{
				LevelUpAchievement ();
			} 
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 10) 
			{
				Level10Achievement ();
			} 
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 20) 
			{
				Level20Achievement ();
			} 
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 30) 
			{
				Level30Achievement ();
			} 
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 40) 
			{
				Level40Achievement ();		
			}
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 50) 
			{
				Level50Achievement ();		
			}
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 60) 
			{
				Level60Achievement ();		
			}
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 70) 
			{
				Level70Achievement ();		
			}
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 80) 
			{
				Level80Achievement ();		
			}
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 90) 
			{
				Level90Achievement ();		
			}
			else if (PlayerPrefs.GetInt("LevelProgressIndex") == 100) 
			{
				WHATDOUMEANAchievement ();		
			}
		}
	}
	/// <summary>
	/// Adds a single fall distance to TotalFall and fires distance milestones. The thresholds are
	/// inclusive, so every call after reaching 200 calls KeepFallingAchievement again, and its own
	/// key makes that a no-op. Example: with TotalFall at 180, a val of 25 fires
	/// FallRookieAchievement (25 &gt; 20), then KeepFallingAchievement at 205.
	/// </summary>
	public void TrackFallingCouting(float val)
	{
		// Strictly greater, so a fall of exactly 20 does not fire anything here.
		if (val > 20) 
		{
			FallRookieAchievement ();		
		}
		// Read and written as a float; the new sum is read back for the log and for both threshold
		// checks.
		PlayerPrefs.SetFloat ("TotalFall", PlayerPrefs.GetFloat("TotalFall") + val);
		Debug.Log (" Total Fall in M : " + PlayerPrefs.GetFloat("TotalFall"));
		if (PlayerPrefs.GetFloat ("TotalFall") >= 200) 
		{
			KeepFallingAchievement ();		
		} 
		// A separate if, not an else, so one call that crosses 1000 can fire both
		// KeepFallingAchievement and KiloHeroAchievement.
		if (PlayerPrefs.GetFloat ("TotalFall") >= 1000) 
		{
			KiloHeroAchievement ();		
		}


	}
	/// <summary>
	/// Matches exact values only, using float equality on val: 50 fires RockBottomAchievement,
	/// while 49.9 or 51 fire nothing. At most one distance milestone and one platform milestone
	/// fire per call.
	/// </summary>
	public void TrackFallingCoutingV2(float val)
	{
		if (val == 20) 
		{
			Debug.Log ("Fall Roking Unlock");
			FallRookieAchievement ();		
		} 
		else if (val == 50) 
		{
			Debug.Log ("RockBottomAchievement");
			RockBottomAchievement ();		
		} 
		else if (val == 100) 
		{
			Debug.Log ("FurtherBelowAchievement");
			FurtherBelowAchievement ();		
		} 
		else if (val == 150) 
		{
			Debug.Log ("BakingSodaAchievement Unlock");
			BakingSodaAchievement ();		
		} 
		else if (val == 200) 
		{
			Debug.Log ("AddictAchievement Unlock");
			AddictAchievement ();		
		} 
		else if (val == 300) 
		{
			Debug.Log ("GetalifeAchievement Unlock");
			GetalifeAchievement ();		
		} 
		else if (val == 500) 
		{
			Debug.Log ("WtfAchievement Unlock");
			WtfAchievement ();		
		} 
		// A missing key reads as 0. Because the checks use equality, a milestone fires only on a
		// call made while the count is exactly that value.
		int val1 = PlayerPrefs.GetInt("TotalPateformPassed");
		if (val1 == 200) 
		{
			Debug.Log ("KeepFallingAchievement Unlock");
			KeepFallingAchievement ();		
		} 
		else if (val1 == 1000) 
		{
			// The 1000-platform case fires KiloHeroAchievement.
			Debug.Log ("HundredKAchievement Unlock");
			KiloHeroAchievement ();		
		} 
		else if (val1 == 10000) 
		{
			Debug.Log ("HundredKAchievement Unlock");
			TenKAchievement ();		
		} 
		else if (val1 == 100000) 
		{
			Debug.Log ("HundredKAchievement Unlock ");
			HundredKAchievement ();		
		} 
		else if (val1 == 1000000) 
		{
			Debug.Log ("MILLIONAIREAchievement Unlock");
			MILLIONAIREAchievement ();		
		} 
		else if (val1 == 5000000) 
		{
			Debug.Log ("ThisisgettingridiculousAchievement Unlock ");
			ThisisgettingridiculousAchievement ();		
		} 
		else if (val1 == 10000000) 
		{
			Debug.Log ("YouarejustCHRASHAchievement Unlock");
			YouarejustCHRASHAchievement ();		
		}
	}
}
