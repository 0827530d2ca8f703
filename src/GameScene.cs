/*
 * Build turns a fixed layout into live objects. It creates an inactive root named Scene, adds the
 * manager components under it, then passes them to the Build helpers, which make each screen's
 * children and fill the managers' fields with references to one another. Make parents every object
 * it creates to the static root unless it is given a parent, so root has to be set before any
 * helper runs. The helpers read fields that earlier helpers filled, such as the player's skins
 * holder, the start screen's remove-ads button and the camera's canvas, so their calls must stay
 * in this order. Several objects are later found by child index, so the order and count of
 * children created also matter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code: every object with its children, components, names, tags and
/// inspector values, and the buttons wired to their handlers. It is built inactive, wired, then
/// switched on, so Awake and OnEnable see the values. The scene reloads itself on restart, so the
/// host registers Build as scene 0 and runs it on every load. Art and sound are placeholders with
/// names.
/// </summary>
public static class GameScene
{
	/// <summary>Address of the published reward sheet; empty means none, and StaticData is used.</summary>
	public static string SheetUrl = string.Empty;

	/// <summary>
	/// Default parent for Make. Build replaces it each time it runs, so everything made afterwards
	/// lands under the newest Scene.
	/// </summary>
	static Transform root;

	public static void Build()
	{
		// Every object made through Make hangs under this one. While it is inactive, all of them
		// are inactive in the hierarchy even if made active, and their own active flags decide
		// what shows once Build switches Scene on.
		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);
		root = scene.transform;

		// Start runs in the order the scripts are added: MainScript and the leaderboards first.
		MainScript main = Make("GameManager").AddComponent<MainScript>();
		// The two leaderboard objects are made with new GameObject rather than Make. They are not
		// children of Scene, so each needs its own SetActive(false) to keep its component from
		// waking until the end of Build.
		GameObject androidBoards = new GameObject("LeaderboardsAndroid");
		androidBoards.SetActive(false);
		LeaderBordForAndroid android = androidBoards.AddComponent<LeaderBordForAndroid>();
		android.Achivements = new string[] { "achievement_level_up", "achievement_fall_rookie" };
		GameObject iosBoards = new GameObject("LeaderboardsIOS");
		iosBoards.SetActive(false);
		LeaderBordIOS ios = iosBoards.AddComponent<LeaderBordIOS>();
		// Arrays are references, so both leaderboard components share one achievement list, and a
		// change made through either is seen by both.
		ios.Achivements = android.Achivements;
		ios.LeaderbordIdTotalPassedPlateform = "leaderbord_totalplatforms";

		SoundManager sound = BuildSound();
		Make("Ads").AddComponent<AdManagerScript>();
		ImagesForBoombs images = BuildBombImages();
		DataManagerScript data = Make("DataManager").AddComponent<DataManagerScript>();
		AchievementCollectionScript achievements = BuildAchievements();
		StartUpScreenAnimation startUp = Make("StartUpScreen").AddComponent<StartUpScreenAnimation>();
		SpinMachine spin = Make("SpinMachine").AddComponent<SpinMachine>();
		TimeManager time = Make("TimeManager").AddComponent<TimeManager>();
		GameObject notifications = Make("Notifications");
		NotificationManager notificationManager = notifications.AddComponent<NotificationManager>();
		AndroidNotification androidNotification = notifications.AddComponent<AndroidNotification>();
		TableDataUpdateAnimation table = Make("TableAnimation").AddComponent<TableDataUpdateAnimation>();
		LoaderScript loader = BuildLoader();
		ShopScreenScript shop = Make("ShopScreen").AddComponent<ShopScreenScript>();
		InfoScreenScript info = Make("InfoScreenController").AddComponent<InfoScreenScript>();

		// The order of these calls matters. BuildScreenPieces copies the canvas that BuildCamera
		// put on the camera. BuildShop reparents score labels and reads the player's child 3, both
		// made by BuildGame, and it reads RemoveAdsButton from BuildStartUp. BuildInfo uses the
		// info screen object that BuildGame made.
		Camera cam = BuildCamera(main);
		BuildGame(main, images, achievements, loader, sound);
		BuildStartUp(startUp, shop, spin);
		BuildShop(shop, main, startUp, table, info, time, achievements, images);
		BuildSpin(spin, startUp, main);
		BuildInfo(info, main, shop);
		BuildScreenPieces(cam, main, startUp);
		BuildServices(android, ios, androidNotification, time);

		data.startupScript = startUp;
		// Both reward arrays start as six zeros, the same length as TradeVal and as the six ranges
		// in every RewardGroups entry.
		data.SetOfRewads = new ulong[6];
		data.CurrentRewads = new ulong[6];
		data.TradeVal = new double[] { 0.000001, 0.0000005, 0.00001, 0.01, 0.005, 0.05 };
		// Data begins with one empty entry, matching the empty entry 0 of StaticData.
		data.Data = new List<string> { string.Empty };
		data.StaticData = RewardGroups();
		data.FinalData = new List<DataOfRewads>();
		// url takes SheetUrl as it stands when Build runs; the host sets SheetUrl from its sheet
		// option before loading scene 0, so every reload sees the same address.
		data.url = SheetUrl;
		time.SpinScript = spin;
		time.notificationScript = notificationManager;
		table.shopscreenScript = shop;
		// The sheet reader sits on its own object under Scene and gets the same address as the
		// data manager.
		Make("SheetReader").AddComponent<ScriptReadData>().url = SheetUrl;

		// Scene is switched on before the two leaderboard objects, so the components under Scene
		// wake first and the leaderboard components wake last.
		scene.SetActive(true);
		androidBoards.SetActive(true);
		iosBoards.SetActive(true);
	}

	// ------------------------------------------------------------------ helpers
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// A null parent means the current root, so nothing made here sits at the top of the
		// hierarchy.
		go.transform.SetParent(parent ?? root);
		go.transform.localPosition = new Vector3(x, y, 0);
		// Objects start active unless asked otherwise; an inactive object here also hides every
		// child made under it later.
		if (!active)
		{
			go.SetActive(false);
		}
		return go;
	}

	static SpriteRenderer Art(GameObject go, string sprite)
	{
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// The sprite is only named: Tap passes the button's own name, so the Store button gets a
		// sprite called "Store".
		renderer.sprite = new Sprite(sprite);
		return renderer;
	}

	static TextMesh Mesh(string name, Transform parent, string text, float x = 0, float y = 0, bool active = true)
	{
		TextMesh mesh = Make(name, parent, x, y, active).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static Text Label(string name, Transform parent, string text, bool active = true)
	{
		Text label = Make(name, parent, 0, 0, active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>A sprite button: collider plus ButtonXX, as the inspector wires them.</summary>
	static GameObject Tap(string name, Transform parent, UnityAction action, float x = 0, float y = 0, bool active = true)
	{
		// The BoxCollider2D is what a touch hits, and ButtonXX holds the UnityEvent that calls the
		// action. Method groups bind to their instance here, so shop.Action_ClickOnStoreScreen
		// always calls this scene's shop.
		GameObject go = Make(name, parent, x, y, active);
		Art(go, name);
		go.AddComponent<BoxCollider2D>();
		ButtonXX button = go.AddComponent<ButtonXX>();
		button.Scale = new Vector3(0.05f, 0.05f, 0);
		button.invoke = new UnityEvent();
		button.invoke.AddListener(action);
		return go;
	}

	/// <summary>A UI button with its Image, wired through onClick.</summary>
	static Button UiButton(string name, Transform parent, UnityAction action, bool active = true)
	{
		GameObject go = Make(name, parent, 0, 0, active);
		// Like Tap, the Image's sprite is named after the object, and clicks reach the action
		// through the Button's onClick.
		go.AddComponent<Image>().sprite = new Sprite(name);
		Button button = go.AddComponent<Button>();
		button.onClick.AddListener(action);
		return button;
	}

	/// <summary>
	/// Makes empty numbered children (name0, name1, and so on) that only take up positions, so that
	/// later children land at the fixed indices that GetChild looks up.
	/// </summary>
	static void Slots(Transform parent, string name, int count)
	{
		for (int i = 0; i < count; i++)
		{
			Make(name + i, parent);
		}
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip(name);
	}

	static ParticleSystem Particle(string name, Transform parent = null)
	{
		return Make(name, parent).AddComponent<ParticleSystem>();
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
		{
			// Sprites are numbered from 0: Sprites("Molotov", 9) names them "Molotov0" to
			// "Molotov8".
			sprites[i] = new Sprite(name + i);
		}
		return sprites;
	}

	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			// Clips are numbered from 1: Clips("BombBlast", 11) names them "BombBlast1" to
			// "BombBlast11".
			clips[i] = Clip(name + (i + 1));
		}
		return clips;
	}

	/// <summary>
	/// Eleven names in bomb order, so bomb n uses entry n-1. Every platform carries all eleven,
	/// while the upgrade rows, upgrade prices, upgrade names and bomb sprite sets use only the
	/// first ten, which leaves out "Red Button".
	/// </summary>
	static readonly string[] ExplosiveNames = { "Molotov", "Bomb", "Grenade", "Box of Grenades", "TNT", "Dynamite", "Missiles", "Nuke", "Atom Bomb", "Actual Atom", "Red Button" };

	// ------------------------------------------------------------------ managers
	static SoundManager BuildSound()
	{
		GameObject go = Make("SoundManager");
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.bgAudioSource = Make("MusicSource", go.transform).AddComponent<AudioSource>();
		sound.sfxAudioSource = Make("EffectSource", go.transform).AddComponent<AudioSource>();
		sound.extraAudioSource = Make("ExtraSource", go.transform).AddComponent<AudioSource>();
		sound.loopableAudipSource = Make("LoopSource", go.transform).AddComponent<AudioSource>();
		sound.loopableSoundVol = 0.8f;
		sound.ButtonClickSound = Clip("ButtonClick");
		sound.BgMusicSound = Clip("BackgroundMusic");
		return sound;
	}

	static ImagesForBoombs BuildBombImages()
	{
		ImagesForBoombs images = Make("BombImages").AddComponent<ImagesForBoombs>();
		images.MolotoveBombSprites = Sprites("Molotov", 9);
		images.NormalBombSprites_2 = Sprites("Bomb", 9);
		images.GranadeBombSprites_3 = Sprites("Grenade", 9);
		images.BoxofGranadesBombSprites_4 = Sprites("GrenadeBox", 9);
		images.TntBombSprites_5 = Sprites("Tnt", 9);
		images.DynamiteBombSprites_6 = Sprites("Dynamite", 9);
		images.MissileBombSprites_7 = Sprites("Missile", 9);
		images.NukeBombSprites_8 = Sprites("Nuke", 9);
		images.AtomBombSprites_9 = Sprites("AtomBomb", 9);
		images.ActualuatomBombSprites_10 = Sprites("ActualAtom", 9);
		return images;
	}

	static AchievementCollectionScript BuildAchievements()
	{
		AchievementCollectionScript achievements = Make("Achievements").AddComponent<AchievementCollectionScript>();
		achievements.LevelsInfo = new List<LevelsXp>();
		for (int i = 0; i <= 101; i++)
		{
			// Levels 0 to 101 inclusive make 102 entries, each needing 150 times the square of its
			// number: level 1 needs 150, level 10 needs 15000 and level 101 needs 1530150.
			achievements.LevelsInfo.Add(new LevelsXp { XpForLevel = (ulong)(150 * i * i), LevelName = "Level " + i });
		}
		string[] names = { "LevelUp", "FallRookie", "KeepFalling", "ItBegins", "Purchase", "KiloHero", "Level10", "UntoldRiches", "RemoveAds",
			"Juicy", "Shifty", "Brainy", "MakingMoves", "RockBottom", "Level20", "TenK", "FurtherVentures", "SonicBoom", "FurtherBelow",
			"Level30", "HundredK", "Boom", "YouNUTTER", "Level40", "KimJungJung", "BakingSoda", "Level50", "MILLIONAIRE", "Madman",
			"Pyromaniac", "Level60", "Addict", "Level70", "Thisisgettingridiculous", "FatRocketMan", "Level80", "Getalife",
			"YouarejustCHRASH", "Level90", "Wtf", "WORLDENDING", "WHATDOUMEAN", "TheCrust" };
		achievements.AchiveIds = new AchivementIds[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Each id is the name with a prefix: "Brainy" becomes "achievement_Brainy" on Android
			// and "ios_Brainy" on iOS. The array's length follows the names list.
			achievements.AchiveIds[i] = new AchivementIds { AchivementName = names[i], AchivementAndroidId = "achievement_" + names[i], AchivementIosId = "ios_" + names[i] };
		}
		return achievements;
	}

	static LoaderScript BuildLoader()
	{
		LoaderScript loader = Make("Loader").AddComponent<LoaderScript>();
		// Both loader children start inactive under the loader.
		loader.Loader1 = Make("LoaderSpinner", loader.transform, 0, 0, false);
		loader.Loader2 = Make("LoaderShade", loader.transform, 0, 0, false);
		return loader;
	}

	/// <summary>
	/// Reward ranges per bomb, "@name: min-max@" for coins, gold bars, bones and the three gems;
	/// index = bomb number 1 to 11, entry 0 unused.
	/// </summary>
	static List<string> RewardGroups()
	{
		// Entry 0 is added first so that the loop's entries land at indices 1 to 11, matching n.
		List<string> groups = new List<string> { string.Empty };
		for (int n = 1; n <= 11; n++)
		{
			// k, the square of n, scales every range. For n = 2, k = 4 gives "@Coins:
			// 40000-200000@Gold Bars: 80000-400000@Bones: 4000-20000@Gem1: 4-20@Gem2: 8-40@Gem3:
			// 0-2@". Neighbouring fields share one '@' between them.
			ulong k = (ulong)(n * n);
			// From bomb 10 on, coins switch to a form with a B suffix: n = 10 gives "1B-2B" and n
			// = 11 gives "2B-3B". Below that, n = 3 gives "90000-450000".
			string coins = n >= 10 ? (n - 9) + "B-" + (n - 8) + "B" : (10000 * k) + "-" + (50000 * k);
			groups.Add("@Coins: " + coins + "@Gold Bars: " + (20000 * k) + "-" + (100000 * k) + "@Bones: " + (1000 * k) + "-" + (5000 * k)
				+ "@Gem1: " + k + "-" + (5 * k) + "@Gem2: " + (2 * k) + "-" + (10 * k) + "@Gem3: 0-" + n + "@");
		}
		return groups;
	}

	// ------------------------------------------------------------------ camera, player and the fall
	static Camera BuildCamera(MainScript main)
	{
		GameObject go = Make("Main Camera", null, 0, 0);
		// Make always sets z to 0, so the camera's z of -10 has to be set afterwards.
		go.transform.localPosition = new Vector3(0, 0, -10);
		Camera cam = go.AddComponent<Camera>();
		CameraShake shake = go.AddComponent<CameraShake>();
		shake.shakeDuration = 0.5f;
		shake.shakeAmount = 0.1f;
		// The shake component is added disabled, and MainScript is handed a reference to it.
		shake.enabled = false;
		main.camerShakeScript = shake;
		// The canvas is its own object under Scene; only its CanvasScaler is passed to the layout
		// script.
		CanvasScaler canvas = Make("Canvas").AddComponent<CanvasScaler>();
		iphonx gameLayout = go.AddComponent<iphonx>();
		gameLayout.cam = cam;
		gameLayout.canvas = canvas;
		gameLayout.mainsScript = main;
		// This iphonx gets index 0. BuildScreenPieces adds a second one to the same camera with
		// index 1 and the start screen.
		gameLayout.index = 0;
		return cam;
	}

	static void BuildGame(MainScript main, ImagesForBoombs images, AchievementCollectionScript achievements, LoaderScript loader, SoundManager sound)
	{
		main.isGameOver = true;
		main.smoothTime = 1.5f;
		main.posXforPowerUps = 2.2f;
		main.SpeedIncressTimes = new int[] { 25, 60, 120, 180 };
		main.Dirts = Sprites("Dirt", 5);
		main.Dimonds = Sprites("Dimond", 3);
		main.indexOfBombs = new List<int> { 0, 1, 2 };
		main.imagesScript = images;
		main.achivementScript = achievements;
		main.loaderScript = loader;
		main.Buttons = new Transform[0];
		main.BombSound = Clips("BombBlast", 11);
		main.UpdatedBombSound = Clips("UpgradedBombBlast", 11);
		main.CoinCollectionSound = Clip("CoinCollection");
		main.CollectSound2 = Clip("Collect");
		main.CoinSoundOnRewadScreen = Clip("CoinsOnRewardScreen");
		main.DoubleRewadSound = Clip("DoubleReward");
		main.ExplosiveUpgradeSound = Clip("ExplosiveUpgrade");
		main.DingSound = Clip("Ding");
		main.GenieTradeScreen = Clip("GenieTrade");
		main.SpinCollectChereSound = Clip("SpinCheer");
		main.BoostActivitedSound = Clip("BoostActivated");

		main.ParentMove = Make("ParentMove").transform;
		main.Bones = new GameObject[6];
		for (int i = 0; i < main.Bones.Length; i++)
		{
			// Six bones start inactive under ParentMove, each with a BoneChip child carrying its
			// own sprite.
			main.Bones[i] = Make("Bone" + i, main.ParentMove, 0, 0, false);
			Art(main.Bones[i], "Bone");
			Art(Make("BoneChip", main.Bones[i].transform), "BoneChip");
		}
		main.plateforms = new GameObject[4];
		for (int i = 0; i < main.plateforms.Length; i++)
		{
			// Four platforms start inactive at y -30 under ParentMove. Each carries all eleven
			// bombs as inactive children, 0.35 above it.
			GameObject plateform = Make("plat" + i, main.ParentMove, 0, -30, false);
			main.plateforms[i] = plateform;
			Art(plateform, "Platform");
			plateform.AddComponent<BoxCollider2D>().size = new Vector2(2f, 0.3f);
			PlatformScript place = plateform.AddComponent<PlatformScript>();
			// The four limits rise from left to right, -2.2, -1.8, 1.8 and 2.2; the outer pair
			// matches posXforPowerUps and the side-button markers at ±2.2.
			place.MinXRange = -2.2f;
			place.MaxLeft = -1.8f;
			place.MinRight = 1.8f;
			place.MaxXRange = 2.2f;
			for (int b = 0; b < 11; b++)
			{
				// Bomb objects join the number and the name without spaces, as in
				// "Bomb4_BoxofGrenades", while their sprite keeps the spaced name "Box of
				// Grenades".
				GameObject bomb = Make("Bomb" + (b + 1) + "_" + ExplosiveNames[b].Replace(" ", ""), plateform.transform, 0, 0.35f, false);
				Art(bomb, ExplosiveNames[b]);
				bomb.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			}
		}
		main.BackGroundBlocks = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			// Two background blocks stand 25.145 apart, at y 0 and -25.145, each filled with two
			// dirt columns of four sprites.
			Transform block = Make("BackgroundBlock" + i, main.ParentMove, 0, -25.145f * i).transform;
			for (int column = 0; column < 2; column++)
			{
				Transform dirt = Make("DirtColumn" + column, block).transform;
				for (int j = 0; j < 4; j++)
				{
					Art(Make("Dirt" + j, dirt), "Dirt0");
				}
			}
			// Groups start at 2 because the two dirt columns take child indices 0 and 1, so
			// DecorationN is child N of its block. Only Decoration2 starts active. The diamond
			// sits at y -3N and the treasure one unit lower: group 3 gives -9 and -10.
			for (int group = 2; group < 6; group++)
			{
				Transform decoration = Make("Decoration" + group, block, 0, 0, group == 2).transform;
				Art(Make("Dimond" + group, decoration, -1.5f, -3f * group), "Dimond0");
				GameObject treasure = Make("TreasureBox" + group, decoration, 1.2f, -3f * group - 1);
				// The tag is spelled "Tresurebox" as it stands, and only these treasure objects
				// carry it here.
				treasure.tag = "Tresurebox";
				Art(treasure, "TreasureBox");
			}
			main.BackGroundBlocks[i] = block;
		}
		// The bubble maker sits under ParentMove at y -8, with a spawn range from 5 down to -5.
		PrticleMakingScript bubbles = Make("Bubbles", main.ParentMove, 0, -8).AddComponent<PrticleMakingScript>();
		bubbles.gameObject.AddComponent<ParticleSystem>();
		bubbles.PosMaxy = 5;
		bubbles.PosMinY = -5;

		main.Player = BuildPlayer().transform;
		// The score and speed labels are made under Scene here; BuildShop then moves them under
		// the speed header, so they show and hide with it.
		main.txt_Distance = Label("ScoreText", null, "0");
		main.txt_Speed = Label("SpeedText", null, "0 M/h");
		main.txt_TimeCount = Mesh("TimeCount", null, "0");
		main.txt_Countdown = Mesh("ReviveCountdownText", null, string.Empty);
		// The 15 and 10 seconds match the boost descriptions set in BuildShop.
		main.txt_invisible = PowerUpLabel("InvisibleTimer", "Invisible ", 15);
		main.txt_slowdown = PowerUpLabel("SlowMotionTimer", "Slow motion ", 10);
		// Both power-up buttons start inactive at x 6.
		main.invisibleButton = Tap("InvisibleButton", null, main.ActiveInvisiblePower, 6, -1, false).transform;
		main.slowmotionButton = Tap("SlowMotionButton", null, main.ActiveSpeedDecressPower, 6, -2, false).transform;
		main.LevelUpNotification = Make("LevelUpNotification", null, 0, 7, false).transform;
		Make("LevelUpBadge", main.LevelUpNotification);
		Mesh("LevelUpText", main.LevelUpNotification, string.Empty, 0, 0, false);
		main.AnimationText = Mesh("AnimationText", null, "Smashing!", 0, 2, false).gameObject;
		main.gameoverScreen = Make("GameOverScreen", null, 0, 0, false);
		// The fade starts as fully transparent black.
		Art(Make("GameOverFade", main.gameoverScreen.transform), "Fade").color = new Color(0, 0, 0, 0);
		main.infoScreen = Make("InfoScreen", null, 0, 0, false);
		main.BlastParticle = Particle("BlastParticle");
		main.ConfetiParticle = Particle("ConfettiParticle");
		main.RewadGmsParticle = Particle("RewardGemsParticle");
		main.ExplosiveUpgradePrticle = Particle("ExplosiveUpgradeParticle");
		main.AchivementParticle = Particle("AchievementParticle");
		main.SkyBg = Make("Sky");
		SkyAnimationScript sky = main.SkyBg.AddComponent<SkyAnimationScript>();
		sky.minX = -0.3f;
		sky.maxX = 0.3f;
		sky.time = 8;
		sky.clouds = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			sky.clouds[i] = Make("Cloud" + i, main.SkyBg.transform, -3 + 2.5f * i, 3 + i).transform;
		}
	}

	static GameObject BuildPlayer()
	{
		GameObject player = Make("Player", null, 0, 1.5f);
		// A z of -1 puts the player between the camera at -10 and the sprites at 0.
		player.transform.localPosition = new Vector3(0, 1.5f, -1);
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		// The player's collider is a trigger, sized 0.5 by 0.5.
		player.GetComponent<BoxCollider2D>().isTrigger = true;
		player.AddComponent<PlayerScript>();
		// PlayerMovement starts disabled while the player object itself is active.
		player.AddComponent<PlayerMovement>().enabled = false;
		Transform jelly = Make("Jelly", player.transform, 0, 0, false).transform;
		for (int i = 0; i < 6; i++)
		{
			Make("JellyTrail" + i, jelly, 0, 0, false);
		}
		Make("FireTrail", player.transform, 0, 0, false);
		Make("Shadow", player.transform);
		// Skins is child 3 of Player, after Jelly, FireTrail and Shadow. BuildShop finds it by
		// that index as PlayerParent, so no child may be added to Player before it.
		Transform skins = Make("Skins", player.transform).transform;
		string[] looks = { "Default", "Gluey", "Goldy", "Ketchup", "Rainbow", "Watery" };
		for (int i = 0; i < looks.Length; i++)
		{
			// Only DefaultSkin starts active. The rest follow the store's order, so store skin
			// index i is looks index i+1: 0 is Gluey and 4 is Watery.
			GameObject skin = Make(looks[i] + "Skin", skins, 0, 0, i == 0);
			skin.AddComponent<Animator>();
			GameObject body = Make(looks[i] + "Body", skin.transform);
			Art(body, looks[i]);
			Art(Make(looks[i] + "Face", body.transform, 0, 0, false), looks[i] + "Face");
		}
		// The three PlayerPart slots take children 4 to 6, and ReviveGlow becomes child 7.
		Slots(player.transform, "PlayerPart", 3);
		Make("ReviveGlow", player.transform, 0, 0, false);
		return player;
	}

	static Text PowerUpLabel(string name, string text, int seconds)
	{
		GameObject go = Make(name, null, 0, 3.5f, false);
		go.AddComponent<Text>();
		PowerUpText countdown = go.AddComponent<PowerUpText>();
		countdown.AnimationTime = seconds;
		countdown.TextStart = text;
		countdown.defaultcolor = Color.white;
		// Returns the same Text that the countdown script sits beside.
		return go.GetComponent<Text>();
	}

	// ------------------------------------------------------------------ start screen
	static void BuildStartUp(StartUpScreenAnimation startUp, ShopScreenScript shop, SpinMachine spin)
	{
		startUp.shopScreenScript = shop;
		startUp.SpinScript = spin;
		startUp.posForTable = 3.2f;
		startUp.posForBottemButton = -4.3f;
		// Sound and music start with their On sprites, which are also put on the two buttons
		// below.
		startUp.SoundOnSprite = new Sprite("SoundOn");
		startUp.SoundOffSprite = new Sprite("SoundOff");
		startUp.MusicOnSprite = new Sprite("MusicOn");
		startUp.MusicOffSprite = new Sprite("MusicOff");
		startUp.FirstBg = Make("FirstBg");
		startUp.SecoundBlackBg = Make("SecondBg", null, 0, 0, false);
		startUp.Bg = Make("StartBg").transform;
		Art(startUp.Bg.gameObject, "StartBg");
		startUp.posLeftSideButtons = Make("LeftButtonsPos", null, -2.2f).transform;
		startUp.PosRightSideButtons = Make("RightButtonsPos", null, 2.2f).transform;
		// The side buttons start at x -8 and 8, while the marker objects for the left and right
		// sides stand at -2.2 and 2.2.
		startUp.dailyRewads = Tap("Rewards", null, startUp.Acrion_RewadsButton, -8, 1.5f).transform;
		Slots(startUp.dailyRewads, "RewardsDecoration", 2);
		Mesh("RewardsHint", startUp.dailyRewads, "Trade your loot with the genie!", 0, 0, false);
		startUp.Stroe = Tap("Store", null, shop.Action_ClickOnStoreScreen, -8, 0.3f).transform;
		Mesh("StoreLabel", startUp.Stroe, "Store", 0, 0, false);
		startUp.Boost = Tap("Boost", null, shop.Action_ClickOnBoost, 8, 1.5f).transform;
		Mesh("BoostLabel", startUp.Boost, "Boost", 0, 0, false);
		startUp.Explosives = Tap("Explosives", null, shop.Action_ClickOnExplosive, 8, 0.3f).transform;
		Mesh("ExplosivesLabel", startUp.Explosives, "Explosives", 0, 0, false);
		startUp.MusicButton = Tap("Music", null, startUp.Acrion_MusicButton, -2, -7).transform;
		startUp.MusicButton.GetComponent<SpriteRenderer>().sprite = startUp.MusicOnSprite;
		startUp.SoundButton = Tap("Sound", null, startUp.Acrion_SoundButton, -1, -7).transform;
		startUp.SoundButton.GetComponent<SpriteRenderer>().sprite = startUp.SoundOnSprite;
		startUp.RemoveAdsButton = Tap("RemoveAds", null, startUp.Acrion_RemoveAdsButton, 0, -7).transform;
		startUp.AchivementButton = Tap("Achievements", null, startUp.Acrion_ShowAchivement, 1, -7).transform;
		startUp.LeaderbordButton = Tap("Leaderboard", null, startUp.Acrion_ShowLeaderbord, 2, -7).transform;
		startUp.CoinPanel = Make("CoinPanel", null, 0, 4.5f).transform;
		startUp.playButton = Tap("Play", null, startUp.Acrion_PlayButton, 0, -7).transform;
		startUp.playButton.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// The play button starts at half scale with ButtonXX and its collider switched off, so a
		// tap finds nothing there until both are enabled.
		startUp.playButton.GetComponent<ButtonXX>().enabled = false;
		startUp.playButton.GetComponent<Collider2D>().enabled = false;
		startUp.playButton.gameObject.AddComponent<ScaleinScaleout>();
		startUp.Table = Make("Table", null, 0, 7).transform;
		// Seven TableCell slots come first, so the seven column texts become children 7 to 13 of
		// Table.
		Slots(startUp.Table, "TableCell", 7);
		string[] columns = { "TableBars", "TableCoins", "TableGoldBars", "TableBones", "TableGem1", "TableGem2", "TableGem3" };
		foreach (string column in columns)
		{
			Mesh(column, startUp.Table, "0");
		}
	}

	// ------------------------------------------------------------------ shop screens
	static void BuildShop(ShopScreenScript shop, MainScript main, StartUpScreenAnimation startUp, TableDataUpdateAnimation table,
		InfoScreenScript info, TimeManager time, AchievementCollectionScript achievements, ImagesForBoombs images)
	{
		shop.startUpScreenScript = startUp;
		shop.tableAnimation = table;
		shop._infoscreenScript = info;
		shop.timeManagerScript = time;
		shop.AchivementScript = achievements;
		shop.imagesScript = images;
		shop.indexCoine = new List<int>();
		shop.IndexofGems = new List<int>();
		shop.removeAdsButton = startUp.RemoveAdsButton.gameObject;
		// Child 3 of the player is Skins, made in BuildPlayer.
		shop.PlayerParent = main.Player.GetChild(3);
		shop.scaleOfBoostLables = Vector3.one;
		shop.ExplosiveText = "Explosives";
		shop.BoostText = "Boosts";
		// Boost prices and descriptions share one order: 2x costs 5, 4x costs 10, and slow motion
		// and invisibility cost 8 each. The boost rows in BuildUpgrades pass the same indices 0 to
		// 3.
		shop.PriceofBoosts = new int[] { 5, 10, 8, 8 };
		shop.InfoOfBoosts = new string[] {
			"Doubles the rewards of one round", "Quadruples the rewards of one round",
			"Slows your fall for 10 seconds", "Makes you invisible to bombs for 15 seconds" };
		shop.Collec2xSprite = new Sprite("Collect2x");
		shop.TapSprite = new Sprite("TapToContinue");
		shop.SelectedButton = new Sprite("SelectedButton");
		shop.NormalButton = new Sprite("NormalButton");
		shop.BarActiveButton = new Sprite("BarsTabActive");
		shop.BarDeActiveButton = new Sprite("BarsTab");
		shop.PackageActiveButton = new Sprite("PacksTabActive");
		shop.PackageDeActiveButton = new Sprite("PacksTab");
		shop.TimActiveButton = new Sprite("SkinsTabActive");
		shop.TimDeActiveButton = new Sprite("SkinsTab");
		shop.iconsCustomAds = Sprites("CustomAdIcon", 2);
		shop.UrlofCustomAds = new CustumAdsUrls[5];
		for (int i = 0; i < 5; i++)
		{
			shop.UrlofCustomAds[i] = new CustumAdsUrls { Android = "https://example.com/offers/" + i, ios = "https://example.com/ios/offers/" + i, message = "Try our other game and get a surprise!" };
		}
		int[] basePrices = { 2, 3, 4, 5, 6, 8, 10, 12, 15, 20 };
		List<int>[] prices = new List<int>[10];
		for (int i = 0; i < 10; i++)
		{
			prices[i] = new List<int>();
			for (int level = 0; level < 8; level++)
			{
				// Price is the base times (level+1) squared. Nuke (base 12) costs 12 at level 0,
				// 108 at level 2 and 768 at level 7; the top price is Actual Atom at level 7, 20 ×
				// 64 = 1280.
				prices[i].Add(basePrices[i] * (level + 1) * (level + 1));
			}
		}
		shop.ValforMolotov = prices[0]; shop.valforNormalbomb = prices[1]; shop.valforGrenade = prices[2];
		shop.valforBoxofgrenades = prices[3]; shop.valForTnt = prices[4]; shop.valForDynamite = prices[5];
		shop.valForMissiles = prices[6]; shop.valForNuke = prices[7]; shop.valForAtomBomb = prices[8]; shop.valForActualAtom = prices[9];
		// Eight upgrade names, one for each of the eight price levels.
		shop.nameOfExplosiveUpgrade = new List<string> { "Big", "Super", "Mega", "Ultra", "Hyper", "Giga", "Tera", "Omega" };
		shop.FirstnameOfExplosiveUpgrade = new List<string>();
		for (int i = 0; i < 10; i++)
		{
			// First names join "Big " with the first ten explosives, from "Big Molotov" to "Big
			// Actual Atom".
			shop.FirstnameOfExplosiveUpgrade.Add("Big " + ExplosiveNames[i]);
		}

		// There are two coin panels: this one starts inactive and uses UI Text, and the second
		// starts active and uses TextMesh.
		GameObject coinsPanel = Make("CoinsViewPanel", null, 0, 4.5f, false);
		shop.CoinsViewPanel = coinsPanel;
		shop.txt_CoinsToView = Label("CoinsText", coinsPanel.transform, "0");
		shop.txt_BarsToView = Label("BarsText", coinsPanel.transform, "0");
		Make("CoinsIcon", coinsPanel.transform);
		Make("BarCounter", coinsPanel.transform, 1.5f, 0);
		Make("FlyingBar", coinsPanel.transform, 0, -3, false);
		shop.CoinsViewPanel2 = Make("CoinsViewPanel2", null, 0, 4.5f);
		shop.txt_coinsToView2 = Mesh("Coins", shop.CoinsViewPanel2.transform, "0");
		shop.txt_BarsToView2 = Mesh("Bars", shop.CoinsViewPanel2.transform, "0");
		// BuyBarButton starts inactive and opens the same store screen as the Store button.
		shop.BuyBarButton = Tap("BuyBarButton", null, shop.Action_ClickOnStoreScreen, 2, 4.5f, false);
		shop.SpeedHader = Make("SpeedHeader", null, 0, 4.6f, false);
		// SetParent keeps world positions by default, so the labels stay where they were while
		// following the header's active state.
		main.txt_Speed.transform.SetParent(shop.SpeedHader.transform);
		main.txt_Distance.transform.SetParent(shop.SpeedHader.transform);

		BuildCollect(shop, main);
		BuildUpgrades(shop);
		BuildGenie(shop);
		BuildStore(shop);
		BuildPops(shop, main);
	}

	static void BuildCollect(ShopScreenScript shop, MainScript main)
	{
		Transform screen = Make("CollectScreen", null, 0, 0, false).transform;
		shop.CollectScreen = screen.gameObject;
		GameObject collect = Tap("Collect", screen, shop.Action_ClickOnCollect, -1.2f, -3);
		// Both collect buttons are created with their colliders off, so taps miss them until those
		// are enabled.
		collect.GetComponent<Collider2D>().enabled = false;
		Mesh("Collect2xLabel", collect.transform, "2x", 0, 0, false);
		Mesh("Collect4xLabel", collect.transform, "4x", 0, 0, false);
		shop.CollectScreenCollectButton = collect;
		GameObject ads = Tap("Watch2xAd", screen, shop.Action_CollectFromAds, 1.2f, -3);
		ads.GetComponent<Collider2D>().enabled = false;
		shop.CollectScreenAdsButton = ads;
		shop.HighScorePop = Make("HighScorePop", screen, -1, 2);
		Mesh("HighScoreLabel", shop.HighScorePop.transform, "Best");
		Mesh("HighScore", shop.HighScorePop.transform, "0");
		shop.CurrenScorePop = Make("CurrentScorePop", screen, 1, 2);
		Mesh("CurrentScoreLabel", shop.CurrenScorePop.transform, "Score");
		Mesh("CurrentScore", shop.CurrenScorePop.transform, "0");
		shop.CoinsParent = Make("FlyingCoins", screen).transform;
		shop.GemsParent = Make("FlyingGems", screen).transform;
		shop.PosCoineParent = Make("CoinSlots", screen).transform;
		// The order of children here fixes their indices: Collect 0, Watch2xAd 1, HighScorePop 2,
		// CurrentScorePop 3, FlyingCoins 4, FlyingGems 5, CoinSlots 6 and CollectLabelSlot 7.
		// GetChild(7) on the next line therefore finds CollectLabelSlot.
		Make("CollectLabelSlot", screen, 0, -3);
		Make("LabelPosition", screen.GetChild(7), 0, -3);
		shop.PosGemsParent = Make("GemSlots", screen).transform;
		// Five coins get five slots from x -2 to 2 at y 1, and three gems get slots from -1 to 1
		// at y 0.
		for (int i = 0; i < 5; i++)
		{
			Art(Make("Coin" + i, shop.CoinsParent, 0, 0), "Coin");
			Make("CoinSlot" + i, shop.PosCoineParent, -2 + i, 1);
		}
		for (int i = 0; i < 3; i++)
		{
			Art(Make("Gem" + i, shop.GemsParent, 0, 0), "Gem" + i);
			Make("GemSlot" + i, shop.PosGemsParent, -1 + i, 0);
		}
		shop.txt_coins = Mesh("RoundCoins", screen, "0");
		shop.txt_goldbars = Mesh("RoundGoldBars", screen, "0");
		shop.txt_borns = Mesh("RoundBones", screen, "0");
		shop.txt_gems1 = Mesh("RoundGem1", screen, "0");
		shop.txt_gems2 = Mesh("RoundGem2", screen, "0");
		shop.txt_gems3 = Mesh("RoundGem3", screen, "0");
		// The collected-object arrays start empty.
		shop.CollectedObjects = new GameObject[0];
		shop.PosForCollectedObjects = new GameObject[0];

		shop.BoostPop = Make("BoostPop", screen, 0, 0, false);
		shop._2xButton = Tap("Use2xBoost", shop.BoostPop.transform, shop.Action_ClickOn2X, -1, 0).transform;
		shop._4xButton = Tap("Use4xBoost", shop.BoostPop.transform, shop.Action_ClickOn4X, 1, 0).transform;
		Tap("CloseBoostPop", shop.BoostPop.transform, shop.Action_CloseBoostPop, 0, -1.5f);

		// The revive button sits on the game over screen and carries ReviveScript; AdManagerScript
		// turns that script off after a rewarded revive. The countdown text starts at "5".
		ReviveScript revive = Tap("Revive", main.gameoverScreen.transform, shop.Action_Revive, 0, -1).AddComponent<ReviveScript>();
		revive.txt_coutDown = Mesh("ReviveCountdown", revive.transform, "5");
		shop.ReviveButton = revive.gameObject;
	}

	static void BuildUpgrades(ShopScreenScript shop)
	{
		// The upgrade screen starts inactive at x 8.5.
		Transform screen = Make("UpgradeScreen", null, 8.5f, 0, false).transform;
		shop.UpgradeScreen = screen.gameObject;
		shop.titleOfBoostScreen = Label("UpgradeTitle", screen, string.Empty);
		shop.BoostButton = UiButton("BoostTab", screen, shop.Action_ClickOnBoost, false);
		shop.ExplosiveButton = UiButton("ExplosiveTab", screen, shop.Action_ClickOnExplosive, false);
		Tap("CloseUpgrade", screen, shop.Ation_CloseUpgradeScreen, 2.3f, 4);
		Tap("UpgradeButton", screen, shop.Action_ClickOnUpgradeButton, -2.3f, 4);

		shop.BoostScreen = Make("BoostScreen", screen, 0, 0, false);
		shop.BoostScreenParent = Make("BoostRows", shop.BoostScreen.transform).transform;
		for (int i = 0; i < 4; i++)
		{
			// Each lambda captures its own copy. Capturing i itself would leave every row calling
			// with 4, the value i has after the loop.
			int index = i;
			// Rows step down by 1.3 from y 2: 2, 0.7, -0.6 and -1.9.
			Transform row = Make("BoostRow" + i, shop.BoostScreenParent, 0, 2 - 1.3f * i).transform;
			Make("BoostParticlePos" + i, row);
			Transform buy = Tap("BuyBoost" + i, row, () => shop.Action_PurchaseBoosts(index), 1.5f, 0).transform;
			Slots(buy, "BuyBoostPart", 2);
			Label("BoostPrice" + i, buy, "0");
			Tap("BoostInfo" + i, row, () => shop.Action_ClickOnBoostInfo(index), -1.5f, 0);
			Label("BoostCount" + i, Make("BoostCountBadge" + i, row).transform, "0");
		}

		shop.ExplosiveScreen = Make("ExplosiveScreen", screen, 0, 0, false);
		shop.ExplosiveScreenParent = Make("ExplosiveRows", shop.ExplosiveScreen.transform).transform;
		shop.ParentofUpgrades = new Image[10];
		for (int i = 0; i < 10; i++)
		{
			int index = i;
			// Explosive rows step down by 0.8 from y 4, so row 9 sits at -3.2.
			Transform row = Make("ExplosiveRow" + i, shop.ExplosiveScreenParent, 0, 4 - 0.8f * i).transform;
			shop.ParentofUpgrades[i] = Make("ExplosiveIcon" + i, Make("ExplosiveIconFrame" + i, row).transform).AddComponent<Image>();
			Label("UpgradedName" + i, Make("UpgradedNameLabel" + i, row, 0, 0, false).transform, string.Empty);
			Label("ExplosiveName" + i, Make("ExplosiveNameLabel" + i, row).transform, ExplosiveNames[i]);
			Button buy = UiButton("UpgradeExplosive" + i, row, () => shop.ShowConformationOnPurchaseExploxives(index));
			// The UI upgrade button also gets a BoxCollider2D, besides its Button.
			buy.gameObject.AddComponent<BoxCollider2D>();
			Slots(buy.transform, "UpgradeExplosivePart", 2);
			Label("UpgradePrice" + i, buy.transform, "0");
		}
	}

	static void BuildGenie(ShopScreenScript shop)
	{
		Transform screen = Make("GenieScreen", null, 0, 0, false).transform;
		shop.GenieScreen = screen.gameObject;
		shop.GenieScreenPointParent = Make("GeniePoints", screen).transform;
		// Six GenieIcon slots take children 0 to 5, so the six loot labels become children 6 to
		// 11, in the same order as the fields of RewardGroups.
		Slots(shop.GenieScreenPointParent, "GenieIcon", 6);
		string[] loot = { "Coins", "GoldBars", "Bones", "Gem1", "Gem2", "Gem3" };
		foreach (string item in loot)
		{
			Label("Genie" + item, shop.GenieScreenPointParent, "0");
		}
		shop.txt_tradeval = Label("TradeValue", screen, "0?");
		Button trade = UiButton("Trade", screen, shop.Action_ClickOnTrade);
		// Trade starts non-interactable and with its collider off.
		trade.interactable = false;
		trade.gameObject.AddComponent<BoxCollider2D>().enabled = false;
		shop.TradeButton = trade;
		Tap("CloseGenie", screen, shop.Ation_CloseGenieScreen, 2.3f, 4);
		GeniePop hint = Make("GenieHint", screen).AddComponent<GeniePop>();
		hint.Pop = Mesh("GenieHintPop", screen, "Tap Trade to turn your loot into bars!", 0, 2, false).gameObject;
		shop.GenieInfoScreen = Make("GenieInfo", null, 0, 0, false);
		Label("GenieInfoText", shop.GenieInfoScreen.transform, "The genie trades all your loot for Cereal Bars.");
		Tap("CloseGenieInfo", shop.GenieInfoScreen.transform, shop.Action_CloseInfoPop, 0, -2);
		shop.CongratulationGeniePop = Make("GenieCongratulation", null, 0, 0, false);
		Label("GenieCongratulationText", shop.CongratulationGeniePop.transform, "Congratulations, you traded your first loot!");
		// The lambda reads CongratulationGeniePop when the tap happens, not when the button is
		// made.
		Tap("CloseGenieCongratulation", shop.CongratulationGeniePop.transform, () => shop.CongratulationGeniePop.SetActive(false), 0, -2);
	}

	static void BuildStore(ShopScreenScript shop)
	{
		Transform screen = Make("StoreScreen", null, -8.5f, 0, false).transform;
		shop.StoreScreen = screen.gameObject;
		shop.StorePop = Make("BarsPage", screen);
		// The free bar is PurchaseBars(0). Paid bundles use i+1: 10 bars is 1, 50 is 2, 200 is 3
		// and 6000 is 4.
		shop.WatchAdsButton = UiButton("FreeBar", shop.StorePop.transform, () => shop.PurchaseBars(0));
		int[] amounts = { 10, 50, 200, 6000 };
		for (int i = 0; i < 4; i++)
		{
			int index = i + 1;
			Transform row = UiButton("Buy" + amounts[i] + "Bars", shop.StorePop.transform, () => shop.PurchaseBars(index)).transform;
			Slots(row, "BarsRowPart", 4);
			Label("Price", Make("PriceTag", row).transform, string.Empty);
		}
		shop.PackPop = Make("PacksPage", screen, 0, 0, false);
		for (int i = 0; i < 5; i++)
		{
			int index = i;
			// Packs 0 to 4 here use the same PurchasePake indices as the special offer packs in
			// BuildPops.
			UiButton("BuyPack" + i, shop.PackPop.transform, () => shop.PurchasePake(index));
		}
		shop.SkinePop = Make("SkinsPage", screen, 0, 0, false);
		string[] skins = { "Gluey", "Goldy", "Ketchup", "Rainbow", "Watery" };
		for (int i = 0; i < 5; i++)
		{
			int index = i;
			Transform row = Make(skins[i] + "Row", shop.SkinePop.transform).transform;
			Make(skins[i] + "Preview", row);
			// Skin indices 0 to 4 are Gluey to Watery, and index 5 on the row below buys all of
			// them.
			Label(skins[i] + "Label", UiButton("Select" + skins[i], row, () => shop.PurchaseSkins(index)).transform, "Buy");
			Make(skins[i] + "Decoration", row);
			Label(skins[i] + "Price", Make(skins[i] + "PriceTag", row).transform, string.Empty);
		}
		Transform all = Make("AllSkinsRow", shop.SkinePop.transform).transform;
		Make("AllSkinsPreview", all);
		UiButton("BuyAllSkins", all, () => shop.PurchaseSkins(5));
		Slots(all, "AllSkinsPart", 5);
		Label("AllSkinsPrice", Make("AllSkinsPriceTag", all).transform, string.Empty);
		// The three tabs switch the store page by index: 0 bars, 1 packs, 2 skins.
		shop.BarButton = UiButton("BarsTab", screen, () => shop.Action_StoreMenuManager(0));
		shop.PackageButton = UiButton("PacksTab", screen, () => shop.Action_StoreMenuManager(1));
		shop.TimButton = UiButton("SkinsTab", screen, () => shop.Action_StoreMenuManager(2));
		Tap("CloseStore", screen, shop.Action_ClickCloseStoreScreen, 2.3f, 4);
		Tap("RestorePurchases", screen, shop.Action_RestorePurchase, -2.3f, -4);
		Slots(screen, "StorePart", 2);
		Transform particles = Make("SkinParticles", screen).transform;
		for (int i = 0; i < 6; i++)
		{
			// Six particle slots, each with a position child beneath it.
			Make("SkinParticlePos" + i, Make("SkinParticleSlot" + i, particles).transform);
		}
	}

	static void BuildPops(ShopScreenScript shop, MainScript main)
	{
		shop.AdsPop = Make("AdsPop", null, 0, 0, false);
		Label("AdsPopText", shop.AdsPop.transform, "No more free bars for now, come back later!");
		Tap("CloseAdsPop", shop.AdsPop.transform, () => shop.AdsPop.SetActive(false), 0, -2);

		shop.BoostInfoPop = Make("BoostInfoPop", null, 0, 0, false);
		Make("BoostInfoFrame", shop.BoostInfoPop.transform);
		Tap("CloseBoostInfo", shop.BoostInfoPop.transform, shop.Action_ClickOnCloseBoostInfo, 0, -2);
		Label("BoostInfoText", shop.BoostInfoPop.transform, string.Empty);
		shop.ShopScreenButtonForNoBars = Tap("ShopForBars", shop.BoostInfoPop.transform, shop.Action_ClickOnStoreScreen, 0, -1, false);

		shop.ExplosiveConformationPop = Make("ExplosiveConfirmPop", null, 0, 0, false);
		Transform confirm = shop.ExplosiveConformationPop.transform;
		Tap("CancelUpgrade", confirm, shop.Action_CloseExplosiveUpgradeConformationPop, -1.5f, -2);
		Label("UpgradeDescription", confirm, string.Empty);
		Make("UpgradeFrom", confirm).AddComponent<Image>();
		Make("UpgradeTo", confirm).AddComponent<Image>();
		Make("UpgradeArrow", confirm);
		Label("UpgradeFromName", confirm, string.Empty);
		Label("UpgradeToName", confirm, string.Empty);
		// The confirm button always passes 0 to Action_PurchaseBombUpgrade.
		Transform ok = Tap("ConfirmUpgrade", confirm, () => shop.Action_PurchaseBombUpgrade(0), 1.5f, -2).transform;
		Slots(ok, "ConfirmUpgradePart", 2);
		Label("ConfirmUpgradePrice", ok, string.Empty);
		Make("ConfirmUpgradeShine", ok);

		shop.ExplosivesCongratulationPop = Make("ExplosiveCongratulationPop", null, 0, 0, false);
		Make("CongratulationFrame", shop.ExplosivesCongratulationPop.transform);
		Tap("OkCongratulation", shop.ExplosivesCongratulationPop.transform, shop.Action_OkExplosivesCongratulation, 0, -2);
		Label("CongratulationText", shop.ExplosivesCongratulationPop.transform, string.Empty);

		shop.CustomAdsPop = Make("CustomAdsPop", null, 0, 0, false);
		Transform custom = shop.CustomAdsPop.transform;
		Tap("CloseCustomAds", custom, shop.Action_ClickonCloseCustomAds, 2, 3);
		Tap("ViewCustomAds", custom, shop.Action_ClickonViewCustomAds, 0, -2);
		// Reads entry 0 of UrlofCustomAds and iconsCustomAds, which BuildShop fills before it
		// calls BuildPops.
		Label("CustomAdsText", custom, shop.UrlofCustomAds[0].message);
		Make("CustomAdsIcon", custom).AddComponent<Image>().sprite = shop.iconsCustomAds[0];
		Make("CustomAdsFrame", custom);
		Make("CustomAdsDecoration", custom);
		// The social buttons start inactive and pass indices 0, 1 and 2.
		Tap("Twitter", custom, () => main.ShareOnSocial(0), 0, -1, false);
		Tap("Instagram", custom, () => main.ShareOnSocial(1), 0, -1, false);
		Tap("Facebook", custom, () => main.ShareOnSocial(2), 0, -1, false);

		shop.SpacialOfferPop = Make("SpecialOfferPop", null, 0, 0, false);
		Transform offer = shop.SpacialOfferPop.transform;
		Tap("CloseSpecialOffer", offer, shop.Action_CloseSpicialOffer, 2, 4);
		Slots(offer, "SpecialOfferPart", 2);
		Make("OfferTimer", offer).AddComponent<Text>();
		// Child 3 is OfferTimer, after CloseSpecialOffer (0) and the two SpecialOfferPart slots (1
		// and 2).
		offer.GetChild(3).gameObject.AddComponent<TimerDisplayScript>();
		Slots(offer, "SpecialOfferDecoration", 2);
		Transform packs = Make("Offers", offer).transform;
		string[] names = { "Emerald", "Ruby", "Sapphire", "Diamond", "Platinum" };
		// priceChild sets the child index of each pack's price tag. The inner loop makes the buy
		// button at c = 0, filler parts from 1 to priceChild-1 and the tag at c = priceChild.
		// Emerald (4) gets Buy, Part1 to Part3 and its tag at 4; Diamond (8) gets its tag at 8.
		int[] priceChild = { 4, 5, 8, 8, 8 };
		for (int i = 0; i < 5; i++)
		{
			int index = i;
			Transform pack = Make(names[i] + "Offer", packs).transform;
			for (int c = 0; c <= priceChild[i]; c++)
			{
				if (c == priceChild[i])
				{
					Label(names[i] + "Price", Make(names[i] + "PriceTag", pack).transform, string.Empty);
				}
				else if (c == 0)
				{
					Tap("Buy" + names[i], pack, () => shop.PurchasePake(index), 0, -2);
				}
				else
				{
					Make(names[i] + "Part" + c, pack);
				}
			}
		}
	}

	// ------------------------------------------------------------------ daily spin
	static void BuildSpin(SpinMachine spin, StartUpScreenAnimation startUp, MainScript main)
	{
		spin.StartupScreenScript = startUp;
		spin.SpinWeelSound = Clip("SpinWheel");
		spin.CoinParticle = Particle("SpinCoinParticle", spin.transform);
		spin.ConfetiParticle = Particle("SpinConfettiParticle", spin.transform);
		Transform holder = Make("WheelHolder", spin.transform, 0, 10).transform;
		spin.Spin = Make("Wheel", holder).transform;
		// Three fixed angle ranges: 20 to 60, 200 to 230 and 300 to 320.
		spin.spinerRotartion = new List<SpinerRotation> {
			new SpinerRotation { min = 20, max = 60 }, new SpinerRotation { min = 200, max = 230 }, new SpinerRotation { min = 300, max = 320 } };
		spin.RewadRotationCriteArea = new List<SpinerRotation>();
		spin.WinItemParent = Make("WinItems", spin.transform).transform;
		string[] prizes = { "1", "5", "5000000", "500000000", "10", "30", "50", "500000", "5000000000", "1", "100", "500", "100", "3000" };
		for (int i = 0; i < prizes.Length; i++)
		{
			// Segments of 25 degrees from 0 to 349; 350 to 360 is the try-again gap.
			spin.RewadRotationCriteArea.Add(new SpinerRotation { min = 25 * i, max = 25 * i + 24 });
			// Segment i, WinItem i and prizes[i] share one index, fourteen of each.
			Transform segment = Make("Segment" + i, spin.Spin).transform;
			Make("SegmentNormal" + i, segment);
			Make("SegmentWon" + i, segment, 0, 0, false);
			Mesh("Prize" + i, Make("WinItem" + i, spin.WinItemParent, 0, 0, false).transform, prizes[i]);
		}
		GameObject tap = Tap("TapToSpin", holder, spin.StartSpin, 0, -3);
		// The spin button also carries a TextMesh. Its ButtonXX has isScale off and its scale is
		// zero, so it starts invisible.
		tap.AddComponent<TextMesh>().text = "Tap to spin";
		tap.GetComponent<ButtonXX>().isScale = false;
		tap.transform.localScale = Vector3.zero;
		spin.TapToStartButton = tap.GetComponent<TextMesh>();
		// The close button starts inactive.
		spin.btnClose = Tap("CloseSpin", holder, spin.Action_CloseSpiner, 2.3f, 3, false);
		spin.Hand = Make("SpinHand", holder, 0, -2, false);
		// The hand's two markers stand at x -1 and 1, both at y -2.
		spin.startPosOfHand = Make("SpinHandStart", holder, -1, -2);
		spin.EndPosOfHand = Make("SpinHandEnd", holder, 1, -2);
		spin.WinPop = Make("WinPop", spin.transform, 0, 0, false);
		Transform buttons = Make("WinButtons", spin.WinPop.transform).transform;
		Tap("CollectPrize", buttons, spin.OkButtonofPop, -1, -2);
		Tap("DoublePrize", buttons, spin.ClickOn2x, 1, -2);
		spin.tryAgainPop = Make("TryAgainPop", spin.transform, 0, 0, false);
		Mesh("TryAgainText", spin.tryAgainPop.transform, "Try again!");
		// The try-again OK button calls the same handler as CloseSpin.
		Tap("TryAgainOk", spin.tryAgainPop.transform, spin.Action_CloseSpiner, 0, -2);
	}

	// ------------------------------------------------------------------ first-launch tutorial
	static void BuildInfo(InfoScreenScript info, MainScript main, ShopScreenScript shop)
	{
		// The tutorial pieces go under the info screen object that BuildGame made.
		Transform screen = main.infoScreen.transform;
		info.StartupScreenBg = Make("StartupScreenBg");
		info.infoBg = Make("InfoBg", null, 0, 0, false);
		info.otherbg = Make("OtherBg", null, 0, 0, false);
		info.InfoScreen = screen.gameObject;
		info.Hand = Make("InfoHand", screen, 0, -1, false);
		info.HandPosStart = Make("InfoHandStart", screen, 1, -1).transform;
		info.HandPosEnd = Make("InfoHandEnd", screen, -1, -1).transform;
		// The two markers for the info pop stand at y -10 and y 0.5.
		info.posOfInfoScreenSet = Make("InfoPopAway", null, 0, -10).transform;
		info.pos2OfInfoScreenSet = Make("InfoPopBack", null, 0, 0.5f).transform;
		info.pop = Make("InfoPop", screen).transform;
		info.Decoration = Make("InfoDecoration", screen).transform;
		info.spriteHandClick = new Sprite("HandClick");
		info.spriteNormalhand = new Sprite("Hand");
		info.ToggleActive = new Sprite("DotActive");
		info.ToggleDeactive = new Sprite("Dot");
		Transform dots = Make("PageDots", screen, 0, -3).transform;
		info.ToggleButtons = new Image[3];
		info.Decorations = new GameObject[3];
		info.txt_imfos = new Transform[3];
		string[] pages = {
			"Fall as far as you can: steer between the platforms and dodge the bombs.",
			"Every bomb you smash pays coins, gold bars, bones and gems.",
			"Trade your loot with the genie for Cereal Bars, then spend them on boosts and explosives." };
		for (int i = 0; i < 3; i++)
		{
			// Dots stand at x -1, 0 and 1, and only the first starts with the active sprite.
			info.ToggleButtons[i] = Make("Dot" + i, dots, i - 1, 0).AddComponent<Image>();
			info.ToggleButtons[i].sprite = i == 0 ? info.ToggleActive : info.ToggleDeactive;
			info.Decorations[i] = Make("PageDecoration" + i, info.Decoration);
			for (int j = 0; j < 2; j++)
			{
				// The Image goes on the PageSparkle parent, reached through transform.parent, not
				// on the Sparkle itself. The Sparkle children are active only on page 0. Names
				// join i and j as text, so page 1, sparkle 0 is "PageSparkle10".
				Make("Sparkle" + j, Make("PageSparkle" + i + j, info.Decorations[i].transform).transform, 0, 0, i == 0).transform.parent.gameObject.AddComponent<Image>();
			}
			info.txt_imfos[i] = Label("InfoPage" + i, info.pop, pages[i]).transform;
			// Pages stand 5.172 apart: x 0, 5.172 and 10.344.
			info.txt_imfos[i].localPosition = new Vector3(5.172f * i, 0, 0);
		}
		info.NextButton = Tap("NextStep", screen, info.Action_NextStepButton, 0, -4, false);
		// The genie button is made under Scene and is also handed to the shop as GenieButton.
		info.GenieButton = Tap("Genie", null, shop.Action_ClickOnGenie, 2.2f, -0.9f).transform;
		shop.GenieButton = info.GenieButton.gameObject;
		Make("GenieIcon", info.GenieButton);
		Art(Make("GenieHand", info.GenieButton), "Hand");
	}

	// ------------------------------------------------------------------ small screen pieces
	static void BuildScreenPieces(Camera cam, MainScript main, StartUpScreenAnimation startUp)
	{
		iphonx startLayout = cam.gameObject.AddComponent<iphonx>();
		startLayout.cam = cam;
		// Copies the canvas from the camera's iphonx. BuildCamera must run first so that one with
		// a canvas is already there.
		startLayout.canvas = cam.GetComponent<iphonx>().canvas;
		startLayout.startupScreen = startUp;
		startLayout.index = 1;
		Make("TopLeftCorner").AddComponent<NW_Reposition>().cam = cam;
		Make("BottomRightCorner").AddComponent<SE_Reposition>().cam = cam;
		Make("BottomLeftCorner").AddComponent<SW_Reposition>().cam = cam;
		Make("SunRays", null, 0, 3).AddComponent<RotationScript>().speed = 0.5f;
		CoinSineyEffact shine = Make("ShinyCoin", main.ParentMove, 1, -5).AddComponent<CoinSineyEffact>();
		shine.coinMat = new Material { name = "CoinShine" };

		// Ground, the bomb and the emitter use 3D BoxCollider and Rigidbody, unlike the 2D
		// colliders elsewhere. Ground sits at x -2.6, below the emitter, which is at the same x
		// and y 8.
		GameObject ground = Make("Ground", null, -2.6f, -20);
		ground.AddComponent<BoxCollider>().size = new Vector3(3, 1, 1);
		// Prefabs is inactive, so Explosion and FallingBomb beneath it stay inactive in the
		// hierarchy and are reached only through the fields that hold them.
		GameObject prefabs = Make("Prefabs", null, 0, 0, false);
		GameObject explosion = Make("Explosion", prefabs.transform);
		// The explosion's particles last 1.5 seconds.
		explosion.AddComponent<ParticleSystem>().startLifetime = 1.5f;
		GameObject bomb = Make("FallingBomb", prefabs.transform);
		Art(bomb, "FallingBomb");
		bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		bomb.AddComponent<Bomb>().explosionParticlesPrefab = explosion;
		Make("BombEmitter", null, -2.6f, 8).AddComponent<BombEmitter>().bombPrefab = bomb;
	}

	// ------------------------------------------------------------------ store, games services, notifications
	static void BuildServices(LeaderBordForAndroid android, LeaderBordIOS ios, AndroidNotification androidNotification, TimeManager time)
	{
		Make("Billing").AddComponent<AndroidBillNimble>();
		// The store and services panels sit beside the screen, out of the falling player's way.
		masterPurchase appStore = Make("AppStore", null, -20, 0).AddComponent<masterPurchase>();
		Transform panel = appStore.transform;
		// Indices 0 to 4 get both a buy and a pack button, and 0 to 5 get a skin button: 5, 5 and
		// 6 buttons.
		for (int i = 0; i < 6; i++)
		{
			int index = i;
			if (i < 5)
			{
				Tap("IOSBuy" + i, panel, () => appStore.PurchaseItem(index));
				Tap("IOSPack" + i, panel, () => appStore.PurchaseItemPacks(index));
			}
			Tap("IOSSkin" + i, panel, () => appStore.PurchaseItemSkin(index));
		}
		Tap("IOSRestore", panel, appStore.Restore);
		Tap("IOSLoadStore", panel, appStore.LoadStoreKit);

		Transform games = Make("GamesServices", null, 20, 0).transform;
		// These two are static methods of LeaderBordForAndroid; the rest bind to the instances
		// made in Build.
		Tap("PlayGamesConnect", games, LeaderBordForAndroid.ConncetButtonPress);
		Tap("PlayGamesSubmitOnInit", games, LeaderBordForAndroid.SubmitScoreOnInit);
		Tap("PlayGamesScores", games, android.GetPlayerScores);
		Tap("GameCenterBoards", games, ios.showLeaderBoard);
		Tap("GameCenterSubmitScores", games, () => {
			// The three scores are read from PlayerPrefs when the tap happens; GetInt gives 0 for
			// a missing key.
			ios.SubmitLeaderbordScore(PlayerPrefs.GetInt("LevelProgress"));
			ios.SubmitLeaderbordScoreTotalPasedPlateform(PlayerPrefs.GetInt("TotalPateformPassed"));
			ios.SubmitLeaderbordHigestScore(PlayerPrefs.GetInt("HighScorePlateform"));
		});
		Tap("GameCenterAchievements", games, ios.showAchievements);
		Tap("TestNotification", games, androidNotification.FireNotification);
		Tap("PackForNoBars", games, time.ShowPackFromNoBars);
	}
}
