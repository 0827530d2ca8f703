using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene component reached by other scripts through the static _instace field. It holds references
/// to every shop panel and reads and writes game progress through PlayerPrefs keys rather than its
/// own fields.
/// </summary>
public class ShopScreenScript : MonoBehaviour {

/// <summary>
/// Panels switched on and off by the action handlers below; most are shown by SetActive and slid in
/// with DOMoveX.
/// </summary>
public GameObject CollectScreen;
	public GameObject UpgradeScreen;
	public GameObject ExplosiveScreen;
	public GameObject BoostScreen;
	public GameObject GenieScreen;
	public GameObject StoreScreen;
	public GameObject GenieButton;

	public GameObject CoinsViewPanel;
	public GameObject CoinsViewPanel2;
	public GameObject BuyBarButton;

	public Sprite[] DimondsSprite;


	/// <summary>
	/// Children of CoinsParent and PosCoineParent (and of GemsParent and PosGemsParent) are paired
	/// by sibling index, so child i flies to target i, and each pair of parents needs the same
	/// child count.
	/// </summary>
	public Transform CoinsParent;
	public Transform GemsParent;
	public Transform PosCoineParent;
	public Transform PosGemsParent;

	/// <summary>
	/// Paired with PosForCollectedObjects by array index at the end of the magnet animation, so the
	/// second array needs at least as many entries as this one.
	/// </summary>
	public GameObject[] CollectedObjects;
	public GameObject[] PosForCollectedObjects;


	//Boost Screen value


	public Button BoostButton;
	public Button ExplosiveButton;
	public Sprite ButtonEnable;
	public Sprite ButtonDissable;


	public Sprite Collec2xSprite;
	public Sprite Collect2xWatchAds;
	public Sprite TapSprite;
	public Sprite UpgradedExplosiveSprite;


	public Text txt_CoinsToView;
	public Text txt_BarsToView;
	public Text txt_tradeval;

	public TextMesh txt_coinsToView2;
	public TextMesh txt_BarsToView2;
	public static ShopScreenScript _instace;

	//Coin Screen screen
	public TextMesh txt_borns;
	public TextMesh txt_gems1;
	public TextMesh txt_gems2;
	public TextMesh txt_gems3;
	public TextMesh txt_coins;
	public TextMesh txt_goldbars;
	public Button TradeButton;
	public Button WatchAdsButton;
	//Value Of Boost
	public int[] PriceofBoosts;



	//Price Of Explosives

	public int[] IndexOfExplosivesToUpgrade;
	/// <summary>
	/// Bar price of the next upgrade for each explosive, indexed by that explosive's current
	/// upgrade level; index 0 is the price of the first upgrade. A list needs an entry for every
	/// level below 8, because levels of 8 and above are treated as fully upgraded.
	/// </summary>
	public List<int> ValforMolotov;
	public List<int> valforNormalbomb;
	public List<int> valforGrenade;
	public List<int> valforBoxofgrenades;
	public List<int> valForTnt;
	public List<int> valForDynamite;
	public List<int> valForMissiles;
	public List<int> valForNuke;
	public List<int> valForAtomBomb;
	public List<int> valForActualAtom;


	public Transform BoostScreenParent;
	public Transform ExplosiveScreenParent;
	public Transform GenieScreenPointParent;

	public Transform PlayerParent;

	/// <summary>
	/// Upgrade names indexed by level. A row at level L above 1 shows entry L-1 as its current
	/// name, and the confirmation pop shows entry L as the name it will reach.
	/// </summary>
	public List<string> nameOfExplosiveUpgrade;
	public List<string> FirstnameOfExplosiveUpgrade;

	public float posinYMultiplayerButtons;

	/// <summary>
	/// Centered on the boost pop when only one kind of boost is owned; the other button is hidden.
	/// </summary>
	public Transform _2xButton;
	public Transform _4xButton;

	public GameObject ReviveButton;
	public GameObject BoostPop;
	public GameObject CollectScreenAdsButton;
	public GameObject CollectScreenCollectButton;
	public GameObject SpeedHader;
	public GameObject removeAdsButton;

	public AchievementCollectionScript AchivementScript;
	/// <summary>
	/// Set by the first collect tap; after that, collect and ad taps reload the scene instead of
	/// collecting again.
	/// </summary>
	bool isOneTimeClick;
	bool isOntimeAdsClick;

	/// <summary>
	/// Random orderings of CoinsParent and GemsParent child indices, filled in Start, used so coins
	/// and gems fly to the center in shuffled order.
	/// </summary>
	public List<int> indexCoine;
	public List<int> IndexofGems;

	/// <summary>
	/// True while the ad button may still double the reward; cleared once collection starts or a
	/// boost pop with a single boost is shown.
	/// </summary>
	bool is2xAdsRewads;
	/// <summary>
	/// True when the collect button has already been placed, either because a 2x or 4x boost was
	/// used or because no ad button is shown; the magnet animation then skips its button slide.
	/// </summary>
	bool isBoostRewadGot;
	/// <summary>
	/// Bar value of all collected rewards as a float, taken when the genie screen opens;
	/// tradevalinInt is its floor and is the amount credited on trade.
	/// </summary>
	float tradeval;
	int tradevalinInt;
	int indexofCustomADs;
	/// <summary>
	/// Set only once UpdatePriceTag has written every price label.
	/// </summary>
	public bool isdataset;

	/// <summary>
	/// Seconds of tween per world unit of distance to the screen center in the magnet animation.
	/// </summary>
	private float MagnateSpeed = 0.1f;
	//-------------Store Screen

	public Button TimButton;
	public Button PackageButton;
	public Button BarButton;
	public Sprite TimActiveButton;
	public Sprite PackageActiveButton;
	public Sprite BarActiveButton;
	public Sprite TimDeActiveButton;
	public Sprite PackageDeActiveButton;
	public Sprite BarDeActiveButton;

	public Sprite SelectedButton;
	public Sprite NormalButton;
	public GameObject StorePop;
	public GameObject PackPop;
	public GameObject SkinePop;
	public GameObject SpacialOfferPop;

	public GameObject GenieInfoScreen;
	public GameObject BoostInfoPop;

	public GameObject AdsPop;
	public GameObject ExplosiveConformationPop;
	public GameObject ExplosivesCongratulationPop;
	public StartUpScreenAnimation startUpScreenScript;
	/// <summary>
	/// Index of the chosen skin, or -1 for the default look; mirrors the "selectSkin" PlayerPrefs
	/// key.
	/// </summary>
	int SelectedSkinIndex;

	public string ExplosiveText;
	public string BoostText;
	public Text titleOfBoostScreen;
	public string[] InfoOfBoosts;
	public GameObject CustomAdsPop;
	public GameObject ShopScreenButtonForNoBars;
	public GameObject CongratulationGeniePop;

	public GameObject HighScorePop;
	public GameObject CurrenScorePop;

	public GameObject NukeParentInUpgradeScreen;

	public  Image[] ParentofUpgrades;
	
	/// <summary>
	/// Digits kept after the decimal point by ConvertValToSortForm.
	/// </summary>
	private int dacimalPlase=1;
	public CustumAdsUrls[] UrlofCustomAds;
	public Sprite[] iconsCustomAds;
	public TableDataUpdateAnimation tableAnimation;
	public InfoScreenScript _infoscreenScript;
	public TimeManager timeManagerScript;
	public Vector3 scaleOfBoostLables;

	public Sprite kimjomeBomb;
	public ImagesForBoombs imagesScript;
	/// <summary>
	/// Explosive chosen in ShowConformationOnPurchaseExploxives; the purchase methods read this
	/// instead of their own parameter.
	/// </summary>
	private int indexOfExplosive;

	/// <summary>
	/// Text built by ShowConformationOnPurchaseExploxives and shown later in the congratulation
	/// pop.
	/// </summary>
	string MsgCongratulationOnExplosiveScreen;
	/// <summary>
	/// Registers the singleton and fills store price labels early when prices were cached by an
	/// earlier session.
	/// </summary>
	void Awake()
	{
		// First instance wins; a later instance leaves _instace pointing at the first.
		if (_instace== null)
		{
			_instace = this;


		}
		// The 10-bar product key is written only by UpdatePriceTag, so its presence means prices
		// were cached before.
		if (PlayerPrefs.HasKey("com.pelranix.smash.buy10bars"))
		{
			UpdatePriceTag();
		}
	}
	/// <summary>
	/// Sets default PlayerPrefs values, shows the current coin and bar totals, restores the chosen
	/// skin and prepares the shuffled coin and gem order.
	/// </summary>
	void Start() {

		// Seeds "BombBoost1" to "BombBoost11" with 1 the first time; existing values are kept.
		for(int i = 1; i < 12; i++)
		{
			if (!PlayerPrefs.HasKey("BombBoost" + i))
			{
				PlayerPrefs.SetInt("BombBoost" + i, 1);
			}
		}


		// Coins use the long form, so 2,500,000 is shown as "2.5 Million".
		string tempCoints = ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[0], true);
		txt_CoinsToView.text = tempCoints;
		txt_coinsToView2.text = tempCoints;
		int bars;
		// A missing bar balance is created as 0 so later GetInt calls and arithmetic start from a
		// stored value.
		if (PlayerPrefs.HasKey("totalSerialBars"))
		{
			bars = PlayerPrefs.GetInt("totalSerialBars");
		}
		else
		{
			PlayerPrefs.SetInt("totalSerialBars", 0);
			bars = 0;
		}
		txt_BarsToView.text =""+bars;
		txt_BarsToView2.text = "" + bars;

		if (PlayerPrefs.HasKey("RemoveAds"))
		{
			CallOnRemoveAds();
		}

		// -1 means no skin is chosen and the default player model (PlayerParent child 0) stays
		// active.
		if (!PlayerPrefs.HasKey("selectSkin"))
		{
			PlayerPrefs.SetInt("selectSkin", -1);
		}
		if (!PlayerPrefs.HasKey("UpgradeexplosivesCount"))
		{
			PlayerPrefs.SetInt("UpgradeexplosivesCount", 0);
		}
		SelectedSkinIndex = PlayerPrefs.GetInt("selectSkin");
		print("Selected Imndex : " + SelectedSkinIndex);
		// Skin i lives at PlayerParent child i+1, so the default child 0 is hidden and the skin's
		// child shown; its store row button is marked "Selected" with its own sprite and text
		// color.
		if (SelectedSkinIndex != -1) {
			PlayerParent.GetChild(0).gameObject.SetActive(false);
			PlayerParent.GetChild(SelectedSkinIndex+1).gameObject.SetActive(true);
			SkinePop.transform.GetChild(SelectedSkinIndex).GetChild (1).GetComponent<Button> ().image.sprite = SelectedButton;
			SkinePop.transform.GetChild(SelectedSkinIndex).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text="Selected";
			SkinePop.transform.GetChild(SelectedSkinIndex).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().color = new Color(45.0f / 255.0f, 57.0f / 255.0f, 145.0f / 255.0f,1);

		}

		CheckSkinPurchase ();

		// Must run before any collect tap, because the magnet animation indexes these lists once
		// per coin and gem child.
		GenrateRandomIndexOfCoineAndGems ();
	
	}
	// Update is called once per frame
	void Update()
	{

	}


	/// <summary>
	/// Closes the explosive confirmation without buying; indexOfExplosive keeps its value until the
	/// next confirmation opens.
	/// </summary>
	public void Action_CloseExplosiveUpgradeConformationPop()
	{
		print("Cancle With Sound");
		SoundManager.instance.PlayButtonSound();
		ExplosiveConformationPop.SetActive(false);
	}
	/// <summary>
	/// First step of an explosive upgrade. It stores the explosive index, looks up the explosive's
	/// current level L and compares the bar balance with that explosive's price list at L. If the
	/// player cannot afford it, the not-enough-bars pop opens and the confirmation stays closed.
	/// Otherwise it fills the confirmation pop with the current and next icons, the price, the
	/// current and next names and a description, and builds the congratulation message for later.
	/// </summary>
	public void ShowConformationOnPurchaseExploxives(int index)
	{
		SoundManager.instance.PlayButtonSound();
		// Stored so the confirm handlers, which ignore their own parameter, act on this explosive.
		indexOfExplosive = index;
		string index_str = "Boomb"+index+"UpgradeIndex";

		// A missing level key reads as 0, the first upgrade.
		int temp_index = PlayerPrefs.GetInt(index_str);

		int serialBars = PlayerPrefs.GetInt("totalSerialBars");
		// Index selects the explosive's price list; indices outside 0 to 9 skip every check and
		// open the pop without a price test.
		if (index == 0)
		{
			if (serialBars < ValforMolotov[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 1)
		{
			if (serialBars < valforNormalbomb[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 2)
		{
			if (serialBars < valforGrenade[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 3)
		{
			if (serialBars < valforBoxofgrenades[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 4)
		{
			
			// For explosives 4 to 9 the row's price label is refreshed before the check, since the
			// confirmation pop copies its price from this label.
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForTnt[temp_index];
			if (serialBars < valForTnt[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 5)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForDynamite[temp_index];
			if (serialBars < valForDynamite[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 6)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForMissiles[temp_index];
			if (serialBars < valForMissiles[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 7)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForNuke[temp_index];
			if (serialBars < valForNuke[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 8)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForAtomBomb[temp_index];
			if (serialBars < valForAtomBomb[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}
		else if (index == 9)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForActualAtom[temp_index];
			if (serialBars < valForActualAtom[PlayerPrefs.GetInt(index_str)])
			{
				ShowpopNotcerialbars();
				return;
			}

		}

		// Reached only when the balance covers the price at the current level.
		ExplosiveConformationPop.SetActive(true);

		// Preview sprite for the next level is taken at L+1 from that explosive's sprite array, so
		// each array needs entries up to the highest reachable level plus one; the Molotov case
		// reads key 0 here and the other cases re-read their own key.
		int temp_ind = PlayerPrefs.GetInt ("Boomb0UpgradeIndex", 0);
		if (index == 0){ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.MolotoveBombSprites [temp_ind + 1  ];}
		if (index == 1)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb1UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.NormalBombSprites_2[temp_ind + 1];
		}
		if (index == 2)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb2UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.GranadeBombSprites_3[temp_ind + 1];
		}
		if (index == 3)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb3UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.BoxofGranadesBombSprites_4[temp_ind + 1];
		}
		if (index == 4)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb4UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.TntBombSprites_5[temp_ind + 1];
		}
		if (index == 5)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb5UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.DynamiteBombSprites_6[temp_ind + 1];
		}
		if (index == 6)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb6UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.MissileBombSprites_7[temp_ind + 1];
		}
		if (index == 7)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb7UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.NukeBombSprites_8[temp_ind + 1];
		}
		if (index == 8)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb8UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.AtomBombSprites_9[temp_ind + 1];
		}
		if (index == 9)
		{
			temp_ind = PlayerPrefs.GetInt ("Boomb9UpgradeIndex", 0);
			ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().sprite = imagesScript.ActualuatomBombSprites_10[temp_ind + 1];
		}

		// Current icon is copied from the row on the explosive screen; both images are then
		// resized to their sprite's native size.
		ExplosiveConformationPop.transform.GetChild(2).GetComponent<Image>().sprite = ExplosiveScreenParent.GetChild(index).GetChild(0).GetChild(0).GetComponent<Image>().sprite;
		ExplosiveConformationPop.transform.GetChild(2).GetComponent<Image>().SetNativeSize();
		ExplosiveConformationPop.transform.GetChild(3).GetComponent<Image>().SetNativeSize();
		ExplosiveConformationPop.transform.GetChild(7).GetChild(2).GetComponent<Text>().text =""+ ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text;
		int tempIndex = PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex");
		// Level 0 shows the fixed doubling text; at level L above 0 the text names
		// nameOfExplosiveUpgrade[L].
		if (tempIndex == 0)
		{
			ExplosiveConformationPop.transform.GetChild(1).GetComponent<Text>().text = "Completing this upgrade will double your rewards from this explosive";
		}
		else
		{
			ExplosiveConformationPop.transform.GetChild(1).GetComponent<Text>().text = "Completing this upgrade will give you "+ nameOfExplosiveUpgrade[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex")]+ " rewards from this explosive";
		}
		int i = PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex");
		
		print("Temp Index : " + i);
		// Current name: level 0 copies the row's label, level 1 uses the explosive's first name,
		// and level L above 1 uses nameOfExplosiveUpgrade[L-1]. For example level 3 shows entry 2
		// here and entry 3 as the next name.
		if (i == 0)
		{
			ExplosiveConformationPop.transform.GetChild(5).GetComponent<Text>().text = ExplosiveScreenParent.GetChild(index).GetChild(2).GetChild(0).GetComponent<Text>().text;
		}
		else if (i == 1)
		{
			ExplosiveConformationPop.transform.GetChild(5).GetComponent<Text>().text = FirstnameOfExplosiveUpgrade[index];
		}
		else
		{
			ExplosiveConformationPop.transform.GetChild(5).GetComponent<Text>().text = nameOfExplosiveUpgrade[i-1];
		}
		// Next name: level 0 leads to the explosive's first name, and level L above 0 to
		// nameOfExplosiveUpgrade[L].
		if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
		{
			ExplosiveConformationPop.transform.GetChild(6).GetComponent<Text>().text = nameOfExplosiveUpgrade[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex")];
		}
		else
		{
			ExplosiveConformationPop.transform.GetChild(6).GetComponent<Text>().text = FirstnameOfExplosiveUpgrade[index];
		}

		
		// Combines the two names into the congratulation text shown after purchase.
		MsgCongratulationOnExplosiveScreen = ExplosiveConformationPop.transform.GetChild(5).GetComponent<Text>().text +" now Upgraded to "+ ExplosiveConformationPop.transform.GetChild(6).GetComponent<Text>().text;

	}
	/// <summary>
	/// Confirm path that records the upgrade through PurchaseExploxives, then swaps the
	/// confirmation pop for the congratulation pop with the stored message. No bars are moved here.
	/// </summary>
	public void OkOnExplosives()
	{
		PurchaseExploxives(0);
		ExplosivesCongratulationPop.SetActive(true);
		ExplosivesCongratulationPop.transform.GetChild(2).GetComponent<Text>().text = MsgCongratulationOnExplosiveScreen;

		ExplosiveConformationPop.SetActive (false);


	}
	public void Action_OkExplosivesCongratulation()
	{
		SoundManager.instance.PlayButtonSound ();
		ExplosiveConformationPop.SetActive(false);
		ExplosivesCongratulationPop.SetActive(false);
	}
	/// <summary>
	/// Increments a per-explosive counter keyed "Bomb1Upgrade" to "Bomb10Upgrade", that is
	/// explosive index plus one. These keys are separate from the "Boomb&lt;n&gt;UpgradeIndex"
	/// levels that set prices and names.
	/// </summary>
	public void PurchaseExploxives(int index)
	{
		// The argument is overwritten, so the explosive comes only from the last confirmation pop.
		index = indexOfExplosive;
		SoundManager.instance.PlayButtonSound();
		switch (index)
		{
			case 0:
				print("Molotov");
				PlayerPrefs.SetInt("Bomb1Upgrade", PlayerPrefs.GetInt("Bomb1Upgrade",0) + 1);
			break;

			case 1:
				print("Normal bomb");
				PlayerPrefs.SetInt("Bomb2Upgrade", PlayerPrefs.GetInt("Bomb2Upgrade",0) + 1);
			break;

			case 2:
				print("Grenade");
				PlayerPrefs.SetInt("Bomb3Upgrade", PlayerPrefs.GetInt("Bomb3Upgrade",0) + 1);
			break;

			case 3:
				print("Box of grenades");
				PlayerPrefs.SetInt("Bomb4Upgrade", PlayerPrefs.GetInt("Bomb4Upgrade",0) + 1);
			break;

			case 4:
				print("TNT");
				PlayerPrefs.SetInt("Bomb5Upgrade", PlayerPrefs.GetInt("Bomb5Upgrade",0) + 1);
			break;

			case 5:
				print("Dynamite");
				PlayerPrefs.SetInt("Bomb6Upgrade", PlayerPrefs.GetInt("Bomb6Upgrade",0) + 1);
			break;

			case 6:
				print("Missiles");
				PlayerPrefs.SetInt("Bomb7Upgrade", PlayerPrefs.GetInt("Bomb7Upgrade",0) + 1);
			break;

			case 7:
				print("Nuke");
				PlayerPrefs.SetInt("Bomb8Upgrade", PlayerPrefs.GetInt("Bomb8Upgrade",0) + 1);
			break;

			case 8:
				print("Atom Bomb");
				PlayerPrefs.SetInt("Bomb9Upgrade", PlayerPrefs.GetInt("Bomb9Upgrade",0) + 1);
			break;

			case 9:
				print("Actual Atom");
				PlayerPrefs.SetInt("Bomb10Upgrade", PlayerPrefs.GetInt("Bomb10Upgrade",0) + 1);
			break;

			case 10:
				print("The Red Button");
			break;

			default:
			break;
		}


	} 
	public void ClickOnTrads()
	{
	}
	/// <summary>
	/// First tap starts the normal (non-ad) collection; once collection has started, a tap reloads
	/// the scene.
	/// </summary>
	public void Action_ClickOnCollect()
	{
		SoundManager.instance.PlayButtonSound();
		if (!isOneTimeClick)
		{
			Collect2xFromAds(false);
		}
		else
		{
			ReStartLevel();
		}
	}
	/// <summary>
	/// Reloads the current scene for a new run, setting the TimeManager flag and counting the game
	/// over in "GameOverCountForAds" first.
	/// </summary>
	private void ReStartLevel()
	{
		TimeManager.isSecoundTime = true;
		SoundManager.instance.StopAllSounds();
		print("ResetCall");
		// Counter kept in PlayerPrefs so it survives the reload.
		PlayerPrefs.SetInt("GameOverCountForAds", PlayerPrefs.GetInt("GameOverCountForAds", 0) + 1);
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// Ad button handler. After collection has started it reloads the scene; otherwise, while the
	/// ad reward is available, it doubles rewards through a rewarded ad.
	/// </summary>
	public void Action_CollectFromAds()
	{
		SoundManager.instance.PlayButtonSound();
		if (isOneTimeClick)
		{
			ReStartLevel();
		}
		// Without the flag the tap does nothing, for example after a boost pop with a single boost
		// cleared it.
		if (is2xAdsRewads)
		{
			print("Watch ADs from 2x Rewads");
			// With ads removed, the doubled collection runs at once; otherwise the ad manager is
			// told which reward the ad is for with the "2xRewads" tag and shows a rewarded ad.
			if (PlayerPrefs.HasKey("RemoveAds"))
			{
				Collect2xFromAds(true);
				SoundManager.instance.Play_Extra_Audio(MainScript._instance.DoubleRewadSound);
			}
			else
			{
				AdManagerScript._instace.rewadAdsCallPlase = "2xRewads";
				AdManagerScript._instace.ShowRewadAds();
			}
			isOntimeAdsClick = true;
		}
	}
	/// <summary>
	/// Entry point for both collect paths; isRewadGot true means the ad reward applies.
	/// </summary>
	public void Collect2xFromAds(bool isRewadGot=false)
	{
		StartCoroutine(AnimationMagnet(isRewadGot));
	}
	/// <summary>
	/// Collection animation. It locks out repeat collection, arranges the collect or ad button,
	/// asks DataManagerScript to read its data and starts the table animation, then pulls every
	/// active gem and coin to the screen center in shuffled order, refreshes all reward labels and
	/// finally re-enables the buttons and moves the collected objects into place.
	/// </summary>
	IEnumerator AnimationMagnet(bool isRewadGot)
	{
		// Set first so a tap during the animation reloads the scene rather than starting a second
		// animation.
		isOneTimeClick = true;

		is2xAdsRewads = false;

		CollectScreenCollectButton.transform.GetChild(1).gameObject.SetActive(false);
		CollectScreenCollectButton.transform.GetChild(0).gameObject.SetActive(false);

		print(" Clic on Collect");
		HighScorePop.SetActive(false);
		CurrenScorePop.SetActive(false);
		// When a boost was used or no ad button was shown, the collect button is already centered,
		// so only its sprite changes.
		if (!isBoostRewadGot)
		{
			if (isRewadGot)
			{

				// Ad reward: the data manager gets a boost of 2, the ad button becomes the tap
				// button, the collect button shrinks away over 0.2 s, and the ad button grows to
				// full size while sliding to x = 0 over 0.3 s.
				DataManagerScript._instace.AdsBoost = ((ulong)2);
				CollectScreenAdsButton.GetComponent<SpriteRenderer>().sprite = TapSprite;
				CollectScreenCollectButton.transform.DOScale(Vector3.zero, 0.2f);
				yield return new WaitForSeconds(0.2f);

				CollectScreenAdsButton.transform.DOScale(Vector3.one, 0.3f);
				CollectScreenAdsButton.transform.DOMoveX(0, 0.3f);
				yield return new WaitForSeconds(0.3f);
			}
			else
			{
				// Mirror case without the ad: the ad button shrinks away and the collect button
				// takes its place in the center.
				print("Collect Without Ads");
				CollectScreenCollectButton.GetComponent<SpriteRenderer>().sprite = TapSprite;
				CollectScreenAdsButton.transform.DOScale(Vector3.zero, 0.2f);
				yield return new WaitForSeconds(0.2f);

				CollectScreenCollectButton.transform.DOScale(Vector3.one, 0.3f);
				CollectScreenCollectButton.transform.DOMoveX(0, 0.3f);
				yield return new WaitForSeconds(0.3f);
			}
		}
		else
		{
			// Only the sprite is swapped; position and scale were set by the boost or layout code.
			CollectScreenCollectButton.GetComponent<SpriteRenderer>().sprite = TapSprite;
		}

		SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.CoinCollectionSound);
		// Data is read and the table animation started before the flight so totals update while
		// coins move.
		DataManagerScript._instace.ReadData();
		tableAnimation.StartAnimation();

		// Walks the shuffled order; IndexofGems must hold one entry per GemsParent child. Inactive
		// gems are skipped without the 0.03 s stagger.
		for (int i = 0; i < GemsParent.childCount; i++)
		{
			if (GemsParent.GetChild(IndexofGems[i]).gameObject.activeSelf)
			{
				// Duration grows with distance: a gem 5 units from the center takes 5 × 0.1 = 0.5
				// s to arrive, and its rotation runs for the same time.
				GemsParent.GetChild(IndexofGems[i]).DOMove(new Vector3(0, 0, GemsParent.GetChild(IndexofGems[i]).position.z), Vector2.Distance(GemsParent.GetChild(IndexofGems[i]).position, Vector2.zero) * MagnateSpeed);
				GemsParent.GetChild(IndexofGems[i]).DORotate(new Vector3(0, 0, Random.Range(150, 360)), Vector2.Distance(GemsParent.GetChild(IndexofGems[i]).position, Vector2.zero) * MagnateSpeed);
				yield return new WaitForSeconds(0.03f);
			}
		}
		for (int i = 0; i < CoinsParent.childCount; i++)
		{
			if (CoinsParent.GetChild(indexCoine[i]).gameObject.activeSelf)
			{
				CoinsParent.GetChild(indexCoine[i]).DOMove(new Vector3(0, 0, CoinsParent.GetChild(indexCoine[i]).position.z), Vector2.Distance(CoinsParent.GetChild(indexCoine[i]).position, Vector2.zero) * MagnateSpeed);
				CoinsParent.GetChild(indexCoine[i]).DORotate(new Vector3(0, 0, Random.Range(150, 360)), Vector2.Distance(CoinsParent.GetChild(indexCoine[i]).position, Vector2.zero) * MagnateSpeed);
				yield return new WaitForSeconds(0.03f);
			}
		}
		// Store coin total in the long form, run rewards in the short form, one label each for
		// reward slots 0 to 5.
		string tempCoins = ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[0], true);
		txt_CoinsToView.text = tempCoins;
		txt_coinsToView2.text = tempCoins;

		txt_coins.text = ConvertValToSortForm(DataManagerScript._instace.CurrentRewads[0]);
		txt_goldbars.text = ConvertValToSortForm(DataManagerScript._instace.CurrentRewads[1]);
		txt_borns.text = ConvertValToSortForm(DataManagerScript._instace.CurrentRewads[2]);
		txt_gems1.text = ConvertValToSortForm(DataManagerScript._instace.CurrentRewads[3]);
		txt_gems2.text = ConvertValToSortForm(DataManagerScript._instace.CurrentRewads[4]);
		txt_gems3.text = ConvertValToSortForm(DataManagerScript._instace.CurrentRewads[5]);


		// Short pause before the buttons take input again.
		yield return new WaitForSeconds(0.4f);
		print("Collider Enable");
		CollectScreenAdsButton.GetComponent<Collider2D>().enabled = true;
		CollectScreenCollectButton.GetComponent<Collider2D>().enabled = true;

		// Each collected object appears and moves to the matching position object over 0.3 s.
		for (int i = 0; i < CollectedObjects.Length; i++)
		{
			CollectedObjects[i].SetActive(true);
			CollectedObjects[i].transform.DOMove(PosForCollectedObjects[i].transform.position, 0.3f);
		}

	}
	/// <summary>
	/// Builds a random permutation of child indices by drawing numbers and keeping only those not
	/// yet in the list, stopping when the list is as long as the child count. With 4 coins, draws
	/// of 2, 0, 2, 3, 1 give the order 2, 0, 3, 1.
	/// </summary>
	void GenrateRandomIndexOfCoineAndGems()
	{
		while (true)
		{
			// Random.Range with int bounds excludes the maximum, so draws stay within 0 to
			// childCount-1.
			int num = Random.Range(0, CoinsParent.childCount);
			if (!indexCoine.Contains(num))
			{
				indexCoine.Add(num);
				if (indexCoine.Count == CoinsParent.childCount) { break; }
			}
		}

		while (true)
		{
			int num = Random.Range(0, GemsParent.childCount);
			if (!IndexofGems.Contains(num))
			{
				IndexofGems.Add(num);
				if (IndexofGems.Count == GemsParent.childCount) { break; }
			}
		}
	}
	
	/// <summary>
	/// Shows the collection screen when a run ends. It plays the collect sound and stops the music,
	/// counts the game over for interstitial ads, hides the game-over screen and in-run buttons,
	/// updates the stored best platform count, reports distance to the achievements, fills the
	/// score pops and starts the layout animation.
	/// </summary>
	public void ViewCollectionScreen(bool isSound = true)
	{
		if (isSound)
		{
		}
		SoundManager.instance.extraAudioSource.volume = 1.0f;
		SoundManager.instance.Play_Extra_Audio(MainScript._instance.CollectSound2);
		// Counts game overs since the last interstitial.
		PlayerPrefs.SetInt("GameOverCount", PlayerPrefs.GetInt("GameOverCount", 0) + 1);
		SoundManager.instance.loopableAudipSource.Stop();
		SoundManager.instance.bgAudioSource.Stop();

		// Without ads removed an interstitial plays once the count passes 3 and the count resets,
		// so runs 1 to 3 show none and run 4 shows one.
		if (!PlayerPrefs.HasKey("RemoveAds") && PlayerPrefs.GetInt("GameOverCount") > 3)
		{
			PlayerPrefs.SetInt("GameOverCount", 0);
			print("---------------------------Initre 4 Time Count-----------------");
			AdManagerScript._instace.ShowInitAds();
		}
		SoundManager.instance.bgAudioSource.Stop();

		// In-run buttons slide off to the right over 0.2 s.
		MainScript._instance.invisibleButton.DOMoveX(6, 0.2f);
		MainScript._instance.slowmotionButton.DOMoveX(6, 0.2f);
		MainScript._instance.gameoverScreen.SetActive(false);
		CollectScreen.SetActive(true);
		// The best platform count is created on the first run and replaced only by a strictly
		// higher count.
		if (PlayerPrefs.HasKey("HighScorePlateform"))
		{
			if (PlayerPrefs.GetInt("HighScorePlateform") < MainScript._instance.plateformCount)
			{
				PlayerPrefs.SetInt("HighScorePlateform", MainScript._instance.plateformCount);
			}

		}
		else
		{
			PlayerPrefs.SetInt("HighScorePlateform", MainScript._instance.plateformCount);
		}
		// Distance is scaled by 100 before being reported as level progress.
		AchivementScript.ChangeLevelProgress(MainScript._instance.Distance * 100.0f);
		HighScorePop.SetActive(true);
		CurrenScorePop.SetActive(true);
		HighScorePop.transform.GetChild(1).GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt("HighScorePlateform");
		CurrenScorePop.transform.GetChild(1).GetComponent<TextMesh>().text = "" + MainScript._instance.plateformCount;
		// Layout animation decides which collect buttons appear and whether the boost pop opens.
		StartCoroutine (AniamtionofColectionScreen ());
	}

	/// <summary>
	/// Lays out the collection screen. Gems and coins fly to their display positions with random
	/// tilts, the buttons start at zero scale and grow after 0.3 s, their colliders are enabled
	/// after another 0.6 s, and the boost pop opens if the player owns 2x or 4x boosts.
	/// </summary>
	IEnumerator AniamtionofColectionScreen()
	{
		// Child i moves to the same-index child of its position parent over 0.3 s with a Z tilt
		// between 0 and 150 degrees.
		for (int i = 0; i < GemsParent.childCount; i++)
		{
			GemsParent.GetChild(i).DOMove(PosGemsParent.GetChild(i).position, 0.3f);
			GemsParent.GetChild(i).eulerAngles = new Vector3(0.0f, 0.0f, Random.Range(0, 150));
		}
		for (int i = 0; i < CoinsParent.childCount; i++)
		{
			CoinsParent.GetChild(i).DOMove(PosCoineParent.GetChild(i).position, 0.3f);
			CoinsParent.GetChild(i).eulerAngles = new Vector3(0.0f, 0.0f, Random.Range(0, 150));
		}

		// Decides whether the ad button is active before both buttons are hidden and the layout is
		// chosen.
		CheckAds2xRewad();
		CollectScreenCollectButton.transform.localScale = new Vector3(0, 0, 0);
		CollectScreenAdsButton.transform.localScale = Vector3.zero;
		// With no ad button the collect button is centered now, and isBoostRewadGot stops the
		// magnet animation from sliding it again.
		if (!CollectScreenAdsButton.activeSelf)
		{
			CollectScreenCollectButton.transform.position = new Vector3(0, CollectScreenCollectButton.transform.position.y, CollectScreenCollectButton.transform.position.z);
			isBoostRewadGot = true;
		}
		yield return new WaitForSeconds(0.3f);

		// Two buttons share the row at 0.7 scale; a single collect button grows to full scale.
		if (CollectScreenAdsButton.activeSelf)
		{
			print("in two scale is incress");
			CollectScreenCollectButton.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.3f);
			CollectScreenAdsButton.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.3f);
		}
		else
		{
			CollectScreenCollectButton.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
		}

		// Colliders are enabled only after the grow tweens have finished.
		yield return new WaitForSeconds(0.6f);
		CollectScreenCollectButton.transform.GetComponent<Collider2D>().enabled = true;
		CollectScreenAdsButton.GetComponent<Collider2D>().enabled = true;
		
		// Boost1 counts owned 2x boosts and Boost2 owned 4x boosts. With both, the pop shows both
		// buttons in their own places and the ad reward stays available.
		if (PlayerPrefs.GetInt("Boost1", 0) > 0 && PlayerPrefs.GetInt("Boost2", 0) > 0)
		{

			// Double distance travealed pop
			BoostPop.SetActive(true);

		}
		else if (PlayerPrefs.GetInt("Boost1", 0) > 0)
		{

			// Double distance travealed pop
			BoostPop.SetActive(true);
			// Only a 2x boost: the ad reward is turned off, the 4x button hidden and the 2x button
			// centered. The Boost2-only branch below does the same for the 4x button.
			is2xAdsRewads = false;
			_4xButton.gameObject.SetActive(false);
			_2xButton.position = new Vector3(0, _2xButton.position.y, _2xButton.position.z);

		}
		else if (PlayerPrefs.GetInt("Boost2", 0) > 0)
		{
			BoostPop.SetActive(true);
			_2xButton.gameObject.SetActive(false);
			is2xAdsRewads = false;
			_4xButton.position = new Vector3(0, _4xButton.position.y, _4xButton.position.z);
			// Quatter distance travealed pop
		}
	}

	/// <summary>
	/// Shows the info text for the boost at this index in the shared info pop.
	/// </summary>
	public void Action_ClickOnBoostInfo(int index)
	{
		SoundManager.instance.PlayButtonSound();
		BoostInfoPop.SetActive(true);
		BoostInfoPop.transform.GetChild(2).GetComponent<Text>().text = InfoOfBoosts[index];
	}
	public void Action_ClickOnCloseBoostInfo()
	{
		SoundManager.instance.PlayButtonSound();
		BoostInfoPop.SetActive(false);
		ShopScreenButtonForNoBars.SetActive(false);
	}
	/// <summary>
	/// Reuses the boost info pop as the not-enough-bars message and shows the store shortcut
	/// button; Action_ClickOnCloseBoostInfo hides both.
	/// </summary>
	public void ShowpopNotcerialbars()
	{
		ShopScreenButtonForNoBars.SetActive(true);
		BoostInfoPop.SetActive(true);
		BoostInfoPop.transform.GetChild(2).GetComponent<Text>().text = "Oops, you don't have enough Cereal Bars, get some now";
	}
	/// <summary>
	/// Uses one owned 2x boost: the stored count drops by one, the collect button is centered at
	/// full scale with its 2x marker, the ad button is hidden, and the data manager's extra boost
	/// becomes 2.
	/// </summary>
	public void Action_ClickOn2X()
	{
		isBoostRewadGot = true;
		MainScript._instance.achivementScript.JuicyAchievement();
		SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.BoostActivitedSound);
		SoundManager.instance.PlayButtonSound();

		// Count is decremented here, when the boost is used, not when it is bought.
		PlayerPrefs.SetInt("Boost1", PlayerPrefs.GetInt("Boost1", 0) - 1);
		
		BoostPop.SetActive(false);
		CollectScreenCollectButton.GetComponent<SpriteRenderer>().sprite = Collec2xSprite;
		CollectScreenCollectButton.transform.position = new Vector3(0, CollectScreenCollectButton.transform.position.y, CollectScreenCollectButton.transform.position.z);
		CollectScreenCollectButton.transform.localScale = Vector3.one;
		CollectScreenCollectButton.transform.GetChild(0).gameObject.SetActive(true);
		CollectScreenCollectButton.transform.GetChild(0).localScale = new Vector3(0.06482874f, 0.06482874f, 0.06482874f);
		CollectScreenAdsButton.SetActive(false);
		// Action_ClickOn4X below does the same with Boost2, the second marker child and an extra
		// boost of 4.
		DataManagerScript._instace.ExtraBoost = ((ulong)2);

	}
	public void Action_ClickOn4X()
	{
		isBoostRewadGot = true;
		MainScript._instance.achivementScript.JuicyAchievement();
		SoundManager.instance.PlayButtonSound();

		SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.BoostActivitedSound);
		PlayerPrefs.SetInt("Boost2", PlayerPrefs.GetInt("Boost2", 0) - 1);

		CollectScreenCollectButton.GetComponent<SpriteRenderer>().sprite = Collec2xSprite;
		CollectScreenCollectButton.transform.position = new Vector3(0, CollectScreenCollectButton.transform.position.y, CollectScreenCollectButton.transform.position.z);
		CollectScreenCollectButton.transform.localScale = Vector3.one;
		CollectScreenCollectButton.transform.GetChild(1).gameObject.SetActive(true);
		CollectScreenCollectButton.transform.GetChild(1).localScale = new Vector3(0.06482874f, 0.06482874f, 0.06482874f);
		CollectScreenAdsButton.SetActive(false);
		BoostPop.SetActive(false);
		DataManagerScript._instace.ExtraBoost = ((ulong)4);
	}
	/// <summary>
	/// Shows the ad button only when a rewarded video is ready from either ad source, and marks the
	/// ad reward as available. Otherwise the ad button is hidden and the collect button's first
	/// child is moved to x = 0 at the height of CollectScreen child 7's first child.
	/// </summary>
	private void CheckAds2xRewad()
	{
		if (Advertisement.IsReady("rewardedVideo") || AdManagerScript._instace.rewardBasedVideo.IsLoaded())
		{
			is2xAdsRewads = true;
			print("Ads is Readey ");
			CollectScreenAdsButton.SetActive(true);
		}
		else
		{
			CollectScreenCollectButton.transform.GetChild(0).position = new Vector3(0, CollectScreen.transform.GetChild(7).GetChild(0).position.y, CollectScreen.transform.GetChild(7).GetChild(0).position.z);
			CollectScreenCollectButton.transform.GetChild(0).localScale = Vector3.one;
			CollectScreenAdsButton.SetActive(false);
		}
	}
	/// <summary>
	/// Closing the pop without using a boost makes the ad reward available again.
	/// </summary>
	public void Action_CloseBoostPop()
	{
		SoundManager.instance.PlayButtonSound();
		BoostPop.SetActive(false);
		is2xAdsRewads = true;
	}
	/// <summary>
	/// Short number form with one decimal and a K, M, B, T or Q suffix; values below 1000 are shown
	/// in full. The ranges are tested in order and the first match wins, so 12,345 becomes "12.3 K"
	/// and 2,500,000 becomes "2.5 M".
	/// </summary>
	public string ConvertValToSortForm(ulong val)
	{
		string tempVal = "" + val;
	
		// The value is divided as a float and then rounded to dacimalPlase digits.
		if(val>999 && val <= 999999)
		{
			tempVal = System.Math.Round((float)val / 1000.0f,dacimalPlase)+ " K";
		}
		else if (val > 999999 && val <= 999999999)
		{
			tempVal = System.Math.Round((float)val / 1000000.0f,dacimalPlase) + " M";
		}
		else if (val > 100000000 && val <= 999999999999)
		{
			tempVal = System.Math.Round((float)val / 1000000000.0f,dacimalPlase) + " B";
			print("Conver To Billion  : " + tempVal);
		}
		else if (val > 1000000000000 && val <= 1000000000000000)
		{
			tempVal = System.Math.Round((float)val / 1000000000000.0f,dacimalPlase) + " T";
		}
		else if (val > 999999999999999 && val <= 1000000000000000000)
		{
			tempVal = System.Math.Round((float)val / 1000000000000000.0f,dacimalPlase) + " Q";
		}

		return tempVal;
	}
	/// <summary>
	/// Long form used for coin totals: no thousands band, so 500,000 stays "500000", while
	/// 3,200,000 becomes "3.2 Million". The second argument only selects this overload.
	/// </summary>
	public string ConvertValToSortForm(ulong val,bool isLong)
	{
		string tempVal = "" + val;

		if (val > 999999 && val <= 999999999)
		{
			tempVal = System.Math.Round((float)val / 1000000.0f,dacimalPlase) + " Million";
		}
		else if (val > 100000000 && val <= 999999999999)
		{
			tempVal = System.Math.Round((float)val / 1000000000.0f,dacimalPlase) + " Billion";
		}
		else if (val > 1000000000000 && val <= 1000000000000000)
		{
			tempVal = System.Math.Round((float)val / 1000000000000.0f,dacimalPlase) + " Trillion";
		}
		else if (val > 999999999999999 && val <= 1000000000000000000)
		{
			tempVal = System.Math.Round((float)val / 1000000000000000.0f,dacimalPlase) + " Quintillion";
		}

		return tempVal;
	}
	/// <summary>
	/// With ads removed the player is revived at once and the ReviveScript on the button is
	/// disabled; otherwise a rewarded ad is shown with the "Revive" tag.
	/// </summary>
	public void Action_Revive()
	{
		
		SoundManager.instance.PlayButtonSound();
		if (PlayerPrefs.HasKey("RemoveAds"))
		{
			MainScript._instance.CallOnRevive();
			ReviveButton.GetComponent<ReviveScript>().enabled = false;
		}
		else
		{
			AdManagerScript._instace.rewadAdsCallPlase = "Revive";
			AdManagerScript._instace.ShowRewadAds();
		}
	}
	/// <summary>
	/// Opens the upgrade screen on the boost tab. The screen slides to x = 0 over 0.5 s, only the
	/// boost tab button stays visible, and both tabs' labels are refreshed.
	/// </summary>
	public void Action_ClickOnBoost()
	{
		print("Click on Boost  ");
		// During the first-time flow an extra background from the info screen script is shown
		// behind the shop.
		if (DataManagerScript._instace.isFirstTime)
		{
			_infoscreenScript.otherbg.SetActive(true);
		}
		startUpScreenScript.BgSwipe(true);
		SoundManager.instance.PlayButtonSound();
		UpgradeScreen.SetActive(true);
		BoostButton.gameObject.SetActive(true);
		ExplosiveButton.gameObject.SetActive(false);
		UpgradeScreen.transform.DOMoveX(0, 0.5f);
		BoostScreen.SetActive(true);
		ExplosiveScreen.SetActive(false);
		titleOfBoostScreen.text = BoostText;
		UpdateUiOfBoostScreen();
		UpdateUiOfExplosiveScreen();
	}
	/// <summary>
	/// Same as the boost tab but opens the explosive tab; explosive icons are refreshed for their
	/// current levels before the labels.
	/// </summary>
	public void Action_ClickOnExplosive()
	{
		print("Click on Explosive");
		if (DataManagerScript._instace.isFirstTime)
		{
			_infoscreenScript.otherbg.SetActive(true);
		}
		startUpScreenScript.BgSwipe(true);
		SoundManager.instance.PlayButtonSound();
		UpgradeScreen.SetActive(true);
		UpgradeScreen.transform.DOMoveX(0, 0.5f);
		BoostButton.gameObject.SetActive(false);
		ExplosiveButton.gameObject.SetActive(true);
		ChangeBombUpgradeImage();
		UpdateUiOfExplosiveScreen();
		UpdateUiOfBoostScreen();
		titleOfBoostScreen.text = ExplosiveText;
		BoostScreen.SetActive(false);
		ExplosiveScreen.SetActive(true);
	}


	/// <summary>
	/// Sets each of the ten explosive icons to the sprite for its current level; level 0 uses the
	/// first sprite of each array. ParentofUpgrades needs ten entries in explosive order.
	/// </summary>
	private void ChangeBombUpgradeImage()
	{
		int index = PlayerPrefs.GetInt ("Boomb0UpgradeIndex", 0);
		ParentofUpgrades [0].sprite = imagesScript.MolotoveBombSprites [index];
		ParentofUpgrades [0].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb1UpgradeIndex", 0);
		ParentofUpgrades [1].sprite = imagesScript.NormalBombSprites_2[index];
		ParentofUpgrades [1].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb2UpgradeIndex", 0);
		ParentofUpgrades [2].sprite = imagesScript.GranadeBombSprites_3[index];
		ParentofUpgrades [2].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb3UpgradeIndex", 0);
		ParentofUpgrades [3].sprite = imagesScript.BoxofGranadesBombSprites_4[index];
		ParentofUpgrades [3].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb4UpgradeIndex", 0);
		ParentofUpgrades [4].sprite = imagesScript.TntBombSprites_5[index];
		ParentofUpgrades [4].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb5UpgradeIndex", 0);
		ParentofUpgrades [5].sprite = imagesScript.DynamiteBombSprites_6[index];
		ParentofUpgrades [5].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb6UpgradeIndex", 0);
		ParentofUpgrades [6].sprite = imagesScript.MissileBombSprites_7[index];
		ParentofUpgrades [6].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb7UpgradeIndex", 0);
		ParentofUpgrades [7].sprite = imagesScript.NukeBombSprites_8[index];
		ParentofUpgrades [7].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb8UpgradeIndex", 0);
		ParentofUpgrades [8].sprite = imagesScript.AtomBombSprites_9[index];
		ParentofUpgrades [8].SetNativeSize ();
		index = PlayerPrefs.GetInt ("Boomb9UpgradeIndex", 0);
		ParentofUpgrades [9].sprite = imagesScript.ActualuatomBombSprites_10[index];
		ParentofUpgrades [9].SetNativeSize ();
	}
	/// <summary>
	/// Slides the upgrade screen off to x = 8.5 over 0.3 s and hides its panels after the same
	/// delay, so the screen is not hidden mid-slide.
	/// </summary>
	public void Ation_CloseUpgradeScreen()
	{
		if (DataManagerScript._instace.isFirstTime)
		{
			_infoscreenScript.otherbg.SetActive(false);
		}
		SoundManager.instance.PlayButtonSound();
		UpgradeScreen.transform.DOMoveX(8.5f, 0.3f);
		// The delayed callback also restores the background swipe and clears both tabs.
		CallbackDelay.Instance.CallAndDelay(0.3f, () => {
		startUpScreenScript.BgSwipe(false);
		UpgradeScreen.SetActive(false);
		BoostButton.gameObject.SetActive(false);
		ExplosiveButton.gameObject.SetActive(false);
		BoostScreen.SetActive(false);
		ExplosiveScreen.SetActive(false);

		});


	}
	/// <summary>
	/// During the first-time flow the info pop is reopened and the coins panel stays up; otherwise
	/// the coins panel is hidden.
	/// </summary>
	public void Ation_CloseGenieScreen()
	{
		if (DataManagerScript._instace.isFirstTime)
		{
			print("Reopen");
			_infoscreenScript.ReopenInfoPop();
		}
		else
		{
			CoinsViewPanel.SetActive(false);
		}


		SoundManager.instance.PlayButtonSound();
		BuyBarButton.SetActive(false);
		GenieScreen.SetActive(false);
	}
	public void Action_ClickOnUpgradeButton()
	{
		SoundManager.instance.PlayButtonSound();
		UpgradeScreen.SetActive(true);
		UpdateUiOfBoostScreen();
		UpdateUiOfExplosiveScreen();

	}
	/// <summary>
	/// Opens the trade screen. It lists the current reward totals, gets their bar value from
	/// DataManagerScript.TradeAll, and enables the trade button only when that value reaches one
	/// whole bar.
	/// </summary>
	public void Action_ClickOnGenie()
	{
		// The info screen shows on the first visit only; the stored flag then makes later visits
		// show the buy-bars button instead.
		if (!PlayerPrefs.HasKey("isGenieInfo"))
		{
			GenieInfoScreen.SetActive(true);
			BuyBarButton.SetActive(false);
			PlayerPrefs.SetString("isGenieInfo", "Y");


		}
		else
		{
			BuyBarButton.SetActive(true);
		}
		UpdateBarView();
		CoinsViewPanel.SetActive(true);
		SoundManager.instance.PlayButtonSound();
		GenieScreen.SetActive(true);
		UpgradeScreen.SetActive(false);
		// Reward i is written to GenieScreenPointParent child 6+i, so the parent needs six
		// children before the value labels.
		for (int i = 0; i < DataManagerScript._instace.SetOfRewads.Length; i++)
		{
			GenieScreenPointParent.GetChild(6 + i).GetComponent<Text>().text = ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[i]);
		}
		// Floored to whole bars: 2.7 becomes 2, and 2 bars are credited on trade.
		tradeval = DataManagerScript._instace.TradeAll();
		tradevalinInt = Mathf.FloorToInt(tradeval);
		print("TradeVal : " + tradeval);

		if (tradevalinInt > 0)
		{
			TradeButton.interactable = true;
			TradeButton.gameObject.GetComponent<Collider2D>().enabled = true;

		}
		else
		{
			print("Less then 1");

			// Below one bar the button fades with the fraction, with a floor of 0.2 alpha: 0.65
			// gives 0.65 and 0.1 gives 0.2.
			if(tradeval > 0.2f)
			{
				print("Grate in .2f");
				TradeButton.image.color = new Color(1, 1, 1, (tradeval));
			}
			else
			{
				TradeButton.image.color = new Color(1, 1, 1, 0.2f);
			}
		}
		txt_tradeval.text =tradevalinInt+"?";
		print("Trade All Val : " + DataManagerScript._instace.TradeAll());
	}
	public void Action_CloseInfoPop()
	{
		SoundManager.instance.PlayButtonSound();
		GenieInfoScreen.SetActive(false);
		BuyBarButton.SetActive(true);
	}
	/// <summary>
	/// Trades all rewards for bars. A bar icon grows, flies into the panel's bar counter, and the
	/// bars are credited when it arrives; rewards are zeroed and the labels and button reset at
	/// once.
	/// </summary>
	public void Action_ClickOnTrade()
	{
		SoundManager.instance.PlayButtonSound();
		SoundManager.instance.Play_Extra_Audio(MainScript._instance.GenieTradeScreen);
		if (DataManagerScript._instace.isFirstTime) { CongratulationGeniePop.SetActive(true); BuyBarButton.SetActive(false); }
		MainScript._instance.ConfetiParticle.Play();
		CoinsViewPanel.transform.GetChild(4).gameObject.SetActive(true);
		// The icon doubles in size over 0.5 s, then moves to and takes the scale of CoinsViewPanel
		// child 3 over the next 0.5 s.
		CoinsViewPanel.transform.GetChild(4).DOScale(new Vector3(2, 2, 2), 0.5f);

		CallbackDelay.Instance.CallAndDelay(0.5f, () => {
			CoinsViewPanel.transform.GetChild(4).DOMove(CoinsViewPanel.transform.GetChild(3).position, 0.5f);
			CoinsViewPanel.transform.GetChild(4).DOScale(CoinsViewPanel.transform.GetChild(3).localScale, 0.5f);
		});

		// Bars are credited after 1 s using tradevalinInt from when the genie screen opened, since
		// the rewards are zeroed before this runs.
		CallbackDelay.Instance.CallAndDelay(1f, () =>
		{
			CoinsViewPanel.transform.GetChild(4).gameObject.SetActive(false);
			IncressOrDecressBarAndSave(tradevalinInt);
		});

		print("Trade All In to Currency");
		// Zeroing comes before the label refresh so the list shows zeros.
		DataManagerScript._instace.SetZeroRewads();
		for (int i = 0; i < DataManagerScript._instace.SetOfRewads.Length; i++)
		{
			GenieScreenPointParent.GetChild(6 + i).GetComponent<Text>().text = ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[i]);
		}
		txt_tradeval.text="0 ?";
		UpdateBarView();
		UpdateCoinsView();
		TradeButton.image.color = new Color(1, 1, 1, 0.2f);
		TradeButton.interactable = false;
		TradeButton.gameObject.GetComponent<Collider2D>().enabled = false;

	}
	/// <summary>
	/// Slides the store in to x = 0 over 0.5 s; if the "WatchAdsButton" key exists the watch-ads
	/// button is made non-interactive.
	/// </summary>
	public void Action_ClickOnStoreScreen()
	{
		startUpScreenScript.BgSwipe(true);
		SoundManager.instance.PlayButtonSound();
		BuyBarButton.SetActive(false);

		StoreScreen.SetActive(true);
		StoreScreen.transform.DOMoveX(0, 0.5f);
		if (PlayerPrefs.HasKey("WatchAdsButton"))
		{
			WatchAdsButton.interactable = false;
		}
	}
	/// <summary>
	/// Slides the store out to x = -8.5 over 0.3 s and hides it after the same delay.
	/// </summary>
	public void Action_ClickCloseStoreScreen()
	{
		SoundManager.instance.PlayButtonSound();
		StoreScreen.transform.DOMoveX(-8.5f, 0.3f);
		CallbackDelay.Instance.CallAndDelay(0.3f, () => { startUpScreenScript.BgSwipe(false);
			StoreScreen.SetActive(false);
			startUpScreenScript.BgSwipe(false);
		});
		// Returning to an open trade screen shows its buy-bars button again.
		if (GenieScreen.activeSelf)
		{
			BuyBarButton.SetActive(true);

		}
	}
	/// <summary>
	/// Buys one boost for bars. Index 0 to 3 selects the price in PriceofBoosts, the "Boost1" to
	/// "Boost4" key, and the row under BoostScreenParent.
	/// </summary>
	public void Action_PurchaseBoosts(int index)
	{
		SoundManager.instance.PlayButtonSound();
		int totalBars = PlayerPrefs.GetInt("totalSerialBars");
		print("Toatal Bars : " + totalBars + " Price Of Boost :  " + PriceofBoosts[index]);
		// The balance must cover the price. For example with 35 bars and a price of 20, the
		// balance drops to 15 and the boost count rises by one.
		if (totalBars < PriceofBoosts[index])
		{
			ShowpopNotcerialbars();
		}
		else
		{
			MainScript._instance.PlayAchivementParticle(BoostScreenParent.GetChild(index).GetChild(0).position);
			if (index == 0)
			{
				print("Purchase 2X");
				// The price is passed as a negative amount, which subtracts it from the balance
				// and saves.
				IncressOrDecressBarAndSave(PriceofBoosts[0] * -1);
				PlayerPrefs.SetInt("Boost1", PlayerPrefs.GetInt("Boost1", 0) + 1);
				PlayerPrefs.Save();
				// DOKill(true) completes any running punch and the scale is reset before a new
				// punch, so quick repeat taps do not stack scale.
				BoostScreenParent.GetChild(index).GetChild(3).DOKill(true);
				BoostScreenParent.GetChild(index).GetChild(3).localScale = scaleOfBoostLables;
				BoostScreenParent.GetChild(index).GetChild(3).DOPunchScale(new Vector3(0.15f, 0.15f, 0.15f) ,0.5f,10,1);
			}
			else if (index == 1)
			{
				print("Purchase 4X");
				IncressOrDecressBarAndSave(PriceofBoosts[1] * -1);
				PlayerPrefs.SetInt("Boost2", PlayerPrefs.GetInt("Boost2", 0) + 1);
				PlayerPrefs.Save();
				BoostScreenParent.GetChild(index).GetChild(3).DOKill(true);
				BoostScreenParent.GetChild(index).GetChild(3).localScale =scaleOfBoostLables;
				BoostScreenParent.GetChild(index).GetChild(3).DOPunchScale(new Vector3(0.15f, 0.15f, 0.15f), 0.5f, 10, 1);
			}
			else if (index == 2)
			{
				print("Purchase SlowMotion");
				IncressOrDecressBarAndSave(PriceofBoosts[2] * -1);
				PlayerPrefs.SetInt("Boost3", PlayerPrefs.GetInt("Boost3", 0) + 1);
				PlayerPrefs.Save();
				BoostScreenParent.GetChild(index).GetChild(3).DOKill(true);
				BoostScreenParent.GetChild(index).GetChild(3).localScale =scaleOfBoostLables;
				BoostScreenParent.GetChild(index).GetChild(3).DOPunchScale(new Vector3(0.15f, 0.15f, 0.15f), 0.5f, 10, 1);
			}
			else if (index == 3)
			{
				print("Purchase Invisible");
				IncressOrDecressBarAndSave(PriceofBoosts[3] * -1);
				PlayerPrefs.SetInt("Boost4", PlayerPrefs.GetInt("Boost4", 0) + 1);
				PlayerPrefs.Save();
				BoostScreenParent.GetChild(index).GetChild(3).DOKill(true);
				BoostScreenParent.GetChild(index).GetChild(3).localScale = scaleOfBoostLables;
				BoostScreenParent.GetChild(index).GetChild(3).DOPunchScale(new Vector3(0.15f, 0.15f, 0.15f), 0.5f, 10, 1);
			}
			UpdateUiOfBoostScreen();
		}

	}
	public void ShowCongratulationPop()
	{



	}
	/// <summary>
	/// Applies an explosive upgrade for the explosive stored by the confirmation pop. It raises
	/// that explosive's level and the total upgrade count, unlocks achievements, refreshes icons,
	/// names and the price, and charges the price of the level just bought. The affordability check
	/// happens earlier, in ShowConformationOnPurchaseExploxives.
	/// </summary>
	public void Action_PurchaseBombUpgrade(int index)
	{
		SoundManager.instance.PlayButtonSound();
		print("Purchase Boomb "+index);
		// The argument is only logged; indexOfExplosive decides which explosive is upgraded.
		index = indexOfExplosive;
		AchivementScript.ItBeginsAchievement();


		// Level goes from L to L+1 and is saved before anything reads it.
		PlayerPrefs.SetInt("Boomb" + index + "UpgradeIndex", PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) + 1);

		PlayerPrefs.Save();
		PlayerPrefs.SetInt("UpgradeexplosivesCount", PlayerPrefs.GetInt("UpgradeexplosivesCount") + 1);
		int tempIndex = PlayerPrefs.GetInt("UpgradeexplosivesCount");

		print("Upgrade Explosive Count : " + tempIndex);

		// Achievements unlock when the total upgrade count equals exactly 5, 10, 20 or 50.
		if (tempIndex == 5)
		{
			print("MakingMovesAchievement Unlock ");
			AchivementScript.MakingMovesAchievement();
		}
		else if (tempIndex == 10)
		{
			print("SonicBoomAchievement Unlock ");
			AchivementScript.SonicBoomAchievement();
		}
		else if (tempIndex == 20)
		{
			print("BoomAchievement Unlock ");
			AchivementScript.BoomAchievement();
		}
		else if (tempIndex == 50)
		{
			print("MadmanonthelooseAchievement Unlock ");
			AchivementScript.MadmanonthelooseAchievement();
		}


		// Fires when explosive 7 has just reached level 1.
		if (PlayerPrefs.GetInt("Boomb" + 7 + "UpgradeIndex") == 1)
		{
			print("Kim Jom Achivement ");
			AchivementScript.KimJungJungAchievement();
		}
		// Counts explosives 0 to 9 in order and stops at the first one below level 1, so 10 means
		// every explosive has at least one upgrade.
		int countTemp = 0;
		for (int i = 0; i < 10; i++)
		{
			if (PlayerPrefs.GetInt("Boomb" + i + "UpgradeIndex") >= 1)
			{
				countTemp++;
			}
			else
			{
				break;
			}
		}
		if (countTemp == 10)
		{
			print("******  Done All Upgrade onetime  *******");



			AchivementScript.YouNUTTERAchievement();
			countTemp = 0;
			// Same test at level 5 and, inside, at level 8. Checking explosive 9 first skips the
			// loop when the last explosive is below the bar, leaving countTemp at 0.
			if (PlayerPrefs.GetInt("Boomb" + 9 + "UpgradeIndex") >= 5)
			{
				for (int i = 0; i < 10; i++)
				{
					if (PlayerPrefs.GetInt("Boomb" + i + "UpgradeIndex") >= 5)
					{
						countTemp++;
					}
					else
					{
						break;
					}
				}


			}
			print("Count : " + countTemp);
			{

				if (countTemp == 10)
				{
					print("******  Done All Upgrade Five Time  PyromaniacAchievement *******");
					countTemp = 0;
					AchivementScript.PyromaniacAchievement();
					if (PlayerPrefs.GetInt("Boomb" + 9 + "UpgradeIndex") >= 8)
					{
						for (int i = 0; i < 10; i++)
						{
							if (PlayerPrefs.GetInt("Boomb" + i + "UpgradeIndex") >= 8)
							{
								countTemp++;
							}
							else
							{
								break;
							}
						}
					}
					if (countTemp == 10)
					{
						print("******  Done All Upgrade Nine Time  FatRocketManAchievement *******");
						AchivementScript.FatRocketManAchievement();
					}
				}
			}

		}
		int temp_Index = PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex");
		print("Temp Index : " + temp_Index);
		
		// Icons in the shop and in MainScript are refreshed for the new level.
		ChangeBombUpgradeImage();
		MainScript._instance.UpgradeBombImages();
		ExplosivesCongratulationPop.SetActive(true);
		ExplosiveConformationPop.transform.GetChild(7).GetChild(3).gameObject.SetActive(false);
		ExplosivesCongratulationPop.transform.GetChild(2).GetComponent<Text>().text = MsgCongratulationOnExplosiveScreen;
		SoundManager.instance.Play_Extra_Audio(MainScript._instance.ExplosiveUpgradeSound);
		MainScript._instance.ExplosiveUpgradePrticle.Play();
		// At level 1 the row's first label shows the explosive's first name; above 1 that label is
		// hidden and the second label shows nameOfExplosiveUpgrade[level-1].
		if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") == 1)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(2).GetChild(0).GetComponent<Text>().text = FirstnameOfExplosiveUpgrade[index];
		}
		else if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 1)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(2).gameObject.SetActive(false);
			ExplosiveScreenParent.GetChild(index).GetChild(1).gameObject.SetActive(true);
			ExplosiveScreenParent.GetChild(index).GetChild(1).GetChild(0).GetComponent<Text>().text = nameOfExplosiveUpgrade[temp_Index - 1];
		}
		// Charges list[level-1], which is the price shown before the purchase: going from level 0
		// to 1 charges entry 0.
		if (index == 0)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				// The row label set here is overwritten by UpdateUiOfExplosiveScreen at the end,
				// which shows the price of the next level.
				IncressOrDecressBarAndSave(ValforMolotov[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + ValforMolotov[temp_Index - 1];
			}

		}
		else if (index == 1)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valforNormalbomb[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valforNormalbomb[temp_Index - 1];
			}

		}
		else if (index == 2)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valforGrenade[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valforGrenade[temp_Index - 1];
			}

		}
		else if (index == 3)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valforBoxofgrenades[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valforBoxofgrenades[temp_Index - 1];
			}

		}
		else if (index == 4)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valForTnt[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForTnt[temp_Index - 1];
			}

		}
		else if (index == 5)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valForDynamite[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForDynamite[temp_Index - 1];
			}

		}
		else if (index == 6)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valForMissiles[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForMissiles[temp_Index - 1];
			}

		}
		else if (index == 7)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valForNuke[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForNuke[temp_Index - 1];
			}

		}
		else if (index == 8)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valForAtomBomb[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForAtomBomb[temp_Index - 1];
			}

		}
		else if (index == 9)
		{
			if (PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex") > 0)
			{
				IncressOrDecressBarAndSave(valForActualAtom[PlayerPrefs.GetInt("Boomb" + index + "UpgradeIndex", 0) - 1] * -1);
				ExplosiveScreenParent.GetChild(index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForActualAtom[temp_Index - 1];
			}

		}
		// Refreshes every row, which also disables the button of a row that has now reached level
		// 8.
		UpdateUiOfExplosiveScreen();
	}
	/// <summary>
	/// Writes each boost row's owned count (from "Boost" + (i+1)) and price (from
	/// PriceofBoosts[i]); PriceofBoosts needs one entry per child.
	/// </summary>
	void UpdateUiOfBoostScreen()
	{
		for (int i = 0; i < BoostScreenParent.childCount; i++)
		{

				BoostScreenParent.GetChild(i).GetChild(3).GetChild(0).GetComponent<Text>().text = "" + PlayerPrefs.GetInt("Boost" + (i + 1), 0);
			BoostScreenParent.GetChild(i).GetChild(1).GetChild(2).GetComponent<Text>().text = "" + PriceofBoosts[i];

		}
	}
	/// <summary>
	/// Refreshes every explosive row from its stored level. Rows below level 8 get names and the
	/// price at their level; rows at 8 or above have their buy button disabled.
	/// </summary>
	void UpdateUiOfExplosiveScreen()
	{
		int temp_index = 0;
		
		for (int i = 0; i < ExplosiveScreenParent.childCount; i++)
		{
			temp_index = i;
			string index_str = "Boomb"+temp_index+"UpgradeIndex";
			int tempIndex = PlayerPrefs.GetInt(index_str);
			// Levels 0 to 7 can still be upgraded; the price list is indexed by level, so entry 7
			// is the last one read here.
			if (tempIndex < 8)
			{

				if (PlayerPrefs.GetInt("Boomb" + temp_index + "UpgradeIndex") == 1)
				{
					ExplosiveScreenParent.GetChild(temp_index).GetChild(2).GetChild(0).GetComponent<Text>().text = FirstnameOfExplosiveUpgrade[temp_index];

				}
				else if (PlayerPrefs.GetInt("Boomb" + temp_index + "UpgradeIndex") > 1)
				{
					ExplosiveScreenParent.GetChild(temp_index).GetChild(2).gameObject.SetActive(false);
					ExplosiveScreenParent.GetChild(temp_index).GetChild(1).gameObject.SetActive(true);
					ExplosiveScreenParent.GetChild(temp_index).GetChild(1).GetChild(0).GetComponent<Text>().text = nameOfExplosiveUpgrade[tempIndex - 1];
				}
				// Row index selects which explosive's price list is used; rows beyond index 9 get
				// names only.
				if (temp_index == 0) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + ValforMolotov[tempIndex]; }
				else if (temp_index == 1) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valforNormalbomb[tempIndex]; }
				else if (temp_index == 2) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valforGrenade[tempIndex]; }
				else if (temp_index == 3) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valforBoxofgrenades[tempIndex]; }
				else if (temp_index == 4) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForTnt[tempIndex]; }
				else if (temp_index == 5) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForDynamite[tempIndex]; }
				else if (temp_index == 6) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForMissiles[tempIndex]; }
				else if (temp_index == 7) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForNuke[tempIndex]; }
				else if (temp_index == 8) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForAtomBomb[tempIndex]; }
				else if (temp_index == 9) { ExplosiveScreenParent.GetChild(temp_index).GetChild(3).GetChild(2).GetComponent<Text>().text = "" + valForActualAtom[tempIndex]; }
			}
			else
			{
				// At level 8 or above no price is read and the row's buy button is turned off.
				print("Fullly Upgraded ");
				ExplosiveButtonEnable(false, temp_index);
			}

		}
	}
	/// <summary>
	/// Switches both the UI Button and the BoxCollider2D on the row's child 3 together.
	/// </summary>
	void ExplosiveButtonEnable(bool isEnable, int index)
	{
		if (isEnable)
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetComponent<Button>().interactable=true;
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetComponent<BoxCollider2D>().enabled =true;
		}
		else
		{
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetComponent<Button>().interactable = false;
			ExplosiveScreenParent.GetChild(index).GetChild(3).GetComponent<BoxCollider2D>().enabled = false;
		}

	}
	/// <summary>
	/// Adds a signed number of bars to the saved balance: positive to credit, negative to spend. It
	/// saves at once and refreshes both bar labels and the data screen. The spending callers
	/// compare the price with the balance before calling.
	/// </summary>
	public void IncressOrDecressBarAndSave(int bars)
	{
		print("Serial Bar Opertatiojn : " + bars);
		int totalBars = PlayerPrefs.GetInt("totalSerialBars");
		totalBars += bars;
		PlayerPrefs.SetInt("totalSerialBars",totalBars);
		PlayerPrefs.Save();
		txt_BarsToView.text = "" + totalBars;
		txt_BarsToView2.text = "" + totalBars;
		DataManagerScript._instace.UpdateDataScreen();
	}
	/// <summary>
	/// Shows the saved balance without changing it.
	/// </summary>
	void UpdateBarView()
	{
		int totalBars = PlayerPrefs.GetInt("totalSerialBars");
		txt_BarsToView.text = "" + totalBars;
		txt_BarsToView2.text = "" + totalBars;
	}
	/// <summary>
	/// Refreshes both coin labels from reward slot 0 in the long form.
	/// </summary>
	public void UpdateCoinsView()
	{
	
		txt_CoinsToView.text = "" + ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[0], true);
		txt_coinsToView2.text = "" + ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[0], true);
	}

	/// <summary>
	/// Index 0 is the free bar; indices 1 to 4 start a store purchase for the bar pack product with
	/// that index.
	/// </summary>
	public void PurchaseBars(int index)
	{
		print("Purchase Bars");
		SoundManager.instance.PlayButtonSound();
		if (index == 0)
		{
			// At most 6 free bars are given: with the counter at 5 one more is allowed, and at 6
			// the ads pop shows instead.
			if (PlayerPrefs.GetInt("FreeBarAdsCount")<6)
			{
				// With ads removed the bar is granted at once, the counter is raised and a notice
				// is shown; otherwise a rewarded ad is shown with the "FreeBars" tag.
				if (PlayerPrefs.HasKey("RemoveAds"))
				{
					MainScript._instance.achivementScript.BrainyAchievement();
					_instace.IncressOrDecressBarAndSave(1);
					_instace.CheckWatchAdsForBarCount();
					MainScript._instance.PlayAchivementParticle(_instace.startUpScreenScript.Table.position);
					AndroidMessage.Create("Smash Down", "Congrats! You have been awarded 1 Cereal Bar");


				}
				else
				{
					AdManagerScript._instace.rewadAdsCallPlase = "FreeBars";
					AdManagerScript._instace.ShowRewadAds();
				}
			}

			else
			{
				// Limit reached.
				AdsPop.SetActive(true);
			}
		}
		else if (index == 1)
		{
			print("Request for Purchse 10 Bar");
			// Paid bar packs go through the Android purchase plugin by product id.
			AndroidPurchaseNimble.purchase("com.pelranix.smash.buy10bars");
		}
		else if (index == 2)
		{
			print("Request for Purchse 50 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smash.buy50bars");
		}
		else if (index == 3)
		{
			print("Request for Purchse 200 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smash.buy200bars");
		}
		else if (index == 4)
		{
			print("Request for Purchse 6000 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smash.buy6000bars");
		}

	}
	/// <summary>
	/// Owned skins, marked by their PlayerPrefs keys, are selected or deselected with SelectSkin;
	/// unowned ones start a purchase. Index 5 always starts the all-skins purchase.
	/// </summary>
	public void PurchaseSkins(int index)
	{
		print("Purchase Bars");
		SoundManager.instance.PlayButtonSound();
		if (index == 0)
		{
			// Owned skins skip the store.
			if (PlayerPrefs.HasKey("GlueySkine"))
			{
				print("CAll From Gluey");
				SelectSkin(0);
			}
			else
			{
				AndroidPurchaseNimble.purchase("com.pelranix.smashdown.gluey");
			}
		}
		else if (index == 1)
		{
			print("Request for Purchse 10 Bar");
			if (PlayerPrefs.HasKey("GoldySkine"))
			{
				SelectSkin(1);
			}
			else
			{
				AndroidPurchaseNimble.purchase("com.pelranix.smashdown.goldy");
			}
		}
		else if (index == 2)
		{
			print("Request for Purchse 50 Bar");
			if (PlayerPrefs.HasKey("ketchupSkine"))
			{
				SelectSkin(2);
			}
			else
			{
				AndroidPurchaseNimble.purchase("com.pelranix.smashdown.ketchup");
			}
		}
		else if (index == 3)
		{
			print("Request for Purchse 200 Bar");
			if (PlayerPrefs.HasKey("RainbowSkine"))
			{
				SelectSkin(3);
			}
			else
			{
				AndroidPurchaseNimble.purchase("com.pelranix.smashdown.rainbow");
			}
		}
		else if (index == 4)
		{
			print("Request for Purchse 6000 Bar");
			if (PlayerPrefs.HasKey("WaterySkine"))
			{
				SelectSkin(4);
			}
			else
			{
				AndroidPurchaseNimble.purchase("com.pelranix.smashdown.watery");
			}
		}
		else if (index == 5)
		{
			print("Request for Purchse 6000 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smashdown.allskins");
		}

	}
	/// <summary>
	/// Toggles a skin. Tapping the chosen skin returns to the default model and stores -1; tapping
	/// another skin hides the current model and shows child index+1. All row buttons are reset
	/// before the chosen row is marked.
	/// </summary>
	void SelectSkin(int index)
	{
		print("Select Skin : "+index);
		// StartsWith("Sel") matches both "Select" and "Selected", so every owned row is reset to
		// "Select" with the normal color.
		for (int i = 0; i < 5; i++)
		{
			if (SkinePop.transform.GetChild(i).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text.StartsWith("Sel"))
			{
				SkinePop.transform.GetChild(i).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text="Select";
				SkinePop.transform.GetChild(i).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().color = new Color(72.0f / 255.0f, 76.0f / 255.0f, 155.0f / 255.0f, 1f);
			}
		}
		// Deselect: with skin 2 chosen, child 3 is hidden and child 0 shown.
		if (index == PlayerPrefs.GetInt("selectSkin"))
		{
	
			PlayerParent.GetChild(PlayerPrefs.GetInt("selectSkin") + 1).gameObject.SetActive(false);
			PlayerParent.GetChild(0).gameObject.SetActive(true);
			PlayerPrefs.SetInt("selectSkin", -1);
			SelectedSkinIndex = -1;
			ResetAllButtons();
		}
		else
		{
			// With no skin chosen the stored value is -1, so child 0 (the default model) is the
			// one hidden.
			ResetAllButtons();
			PlayerParent.GetChild(PlayerPrefs.GetInt("selectSkin") + 1).gameObject.SetActive(false);
			PlayerParent.GetChild(index + 1).gameObject.SetActive(true);
			SkinePop.transform.GetChild(index).GetChild(1).GetComponent<Button>().image.color = new Color(1, 1, 1, 1);
			SkinePop.transform.GetChild(index).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Selected";
			SkinePop.transform.GetChild(index).GetChild(1).GetComponent<Button>().image.sprite= SelectedButton;
			SkinePop.transform.GetChild(index).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().color = new Color(45.0f / 255.0f, 57.0f / 255.0f, 145.0f / 255.0f, 1);
			PlayerPrefs.SetInt("selectSkin", index);
			SelectedSkinIndex = index;
		}
	}
	/// <summary>
	/// Returns the first five skin row buttons to the normal sprite.
	/// </summary>
	void ResetAllButtons()
	{
		for( int i=0;i<5;i++)
		{
			SkinePop.transform.GetChild(i).GetChild(1).GetComponent<Button>().image.sprite = NormalButton;
		}
	}
	/// <summary>
	/// Marks owned skins in the skin list: their button reads "Select" unless the skin is the
	/// chosen one, and their price tag (child 3) is hidden.
	/// </summary>
	public void CheckSkinPurchase()
	{
		if (PlayerPrefs.HasKey("GlueySkine"))
		{
			if (SelectedSkinIndex != 0)
			{
				SkinePop.transform.GetChild(0).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Select";
			}
			SkinePop.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("GoldySkine"))
		{
			if (SelectedSkinIndex != 1)
			{
				SkinePop.transform.GetChild(1).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Select";
			}
			SkinePop.transform.GetChild(1).GetChild(3).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("ketchupSkine"))
		{
			if (SelectedSkinIndex != 2)
			{
				SkinePop.transform.GetChild(2).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Select";
			}
			SkinePop.transform.GetChild(2).GetChild(3).gameObject.SetActive(false); 
		}
		if (PlayerPrefs.HasKey("RainbowSkine"))
		{
			if (SelectedSkinIndex != 3)
			{
				SkinePop.transform.GetChild(3).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Select";
			}
			SkinePop.transform.GetChild(3).GetChild(3).gameObject.SetActive(false);
		}
		if (PlayerPrefs.HasKey("WaterySkine"))
		{
			if (SelectedSkinIndex != 4)
			{
				SkinePop.transform.GetChild(4).GetChild(1).GetComponent<Button>().transform.GetChild(0).GetComponent<Text>().text = "Select";
			}
			SkinePop.transform.GetChild(4).GetChild(3).gameObject.SetActive(false);
		}
		// Once all skins are owned the bundle button is disabled and its price label hidden.
		if (PlayerPrefs.HasKey("AllSkins"))
		{
			SkinePop.transform.GetChild(5).GetChild(1).GetComponent<Button>().interactable = false;
			SkinePop.transform.GetChild(5).GetChild(7).gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Starts purchase restore through the Android purchase plugin.
	/// </summary>
	public void Action_RestorePurchase()
	{
		SoundManager.instance.PlayButtonSound();
		AndroidPurchaseNimble.RestorePurchases();

	}
	/// <summary>
	/// Index 0 to 4 selects the pack product to purchase.
	/// </summary>
	public void PurchasePake(int index)
	{
		SoundManager.instance.PlayButtonSound();
		print("Purchase Packs");
		if (index == 0)
		{
			print("Purchse EmeraldPack ");
			AndroidPurchaseNimble.purchase("com.pelranix.smashdown.emeraldpack");
		}
		else if (index == 1)
		{
			print("Request for Purchse 50 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smashdown.rubypack");
		}
		else if (index == 2)
		{
			print("Request for Purchse 200 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smashdown.sapphire");
		
		}
		else if (index == 3)
		{
			print("Request for Purchse 200 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smashdown.diamond");
		}
		else if (index == 4)
		{
			print("Request for Purchse 200 Bar");
			AndroidPurchaseNimble.purchase("com.pelranix.smashdown.platinum");
		}

	}
	/// <summary>
	/// Closes the special offer and restores the background; the index is not used.
	/// </summary>
	public void CallOnPackPurchase(int index)
	{
		startUpScreenScript.BgSwipe(false);
		SpacialOfferPop.SetActive(false);
	}
	/// <summary>
	/// Store tabs: 0 shows bars, 1 packs and 2 skins, setting the active sprite on the chosen tab
	/// and the inactive sprite on the others. The skin tab also refreshes ownership marks.
	/// </summary>
	public void Action_StoreMenuManager(int index)
	{
		SoundManager.instance.PlayButtonSound();
		if (index == 0)
		{
			BarButton.image.sprite = BarActiveButton;
			PackageButton.image.sprite = PackageDeActiveButton;
			TimButton.image.sprite = TimDeActiveButton;
			StorePop.SetActive(true);
			PackPop.SetActive(false);
			SkinePop.SetActive(false);
	
		}
		else if (index == 1)
		{
			BarButton.image.sprite = BarDeActiveButton;
			PackageButton.image.sprite = PackageActiveButton;
			TimButton.image.sprite = TimDeActiveButton;
			StorePop.SetActive(false);
			PackPop.SetActive(true);
			SkinePop.SetActive(false);
		}
		else if (index == 2)
		{
			BarButton.image.sprite = BarDeActiveButton;
			PackageButton.image.sprite = PackageDeActiveButton;
			TimButton.image.sprite = TimActiveButton;
			StorePop.SetActive(false);
			PackPop.SetActive(false);
			SkinePop.SetActive(true);
			CheckSkinPurchase();
		}
	}
	/// <summary>
	/// Counts free bars taken; PurchaseBars stops at 6.
	/// </summary>
	public void CheckWatchAdsForBarCount()
	{

		PlayerPrefs.SetInt("FreeBarAdsCount", PlayerPrefs.GetInt("FreeBarAdsCount") + 1);
		
	}
	/// <summary>
	/// Sets the "RemoveAds" flag that the ad checks above read, then disables the remove-ads
	/// button's collider, dims it to half alpha and reports the achievement.
	/// </summary>
	public void CallOnRemoveAds()
	{
		PlayerPrefs.SetString("RemoveAds", "Yes");
		removeAdsButton.GetComponent<Collider2D>().enabled = false;
		removeAdsButton.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
		MainScript._instance.achivementScript.RemoveAdsAchievement();
	}
	/// <summary>
	/// Shows the special offer with the given timer value; only the offer at this index among child
	/// 6's children stays visible.
	/// </summary>
	public void ShowSpicialOffer(int index,double Timers)
	{


		startUpScreenScript.BgSwipe(true);
		SpacialOfferPop.SetActive(true);
		print("Timer : "+Timers);
		SpacialOfferPop.transform.GetChild(3).GetComponent<TimerDisplayScript>().timer=Timers;
		for (int i = 0; i < (SpacialOfferPop.transform.GetChild(6).childCount); i++)
		{
			SpacialOfferPop.transform.GetChild(6).GetChild(i).gameObject.SetActive(false);
		}
		SpacialOfferPop.transform.GetChild(6).GetChild(index).gameObject.SetActive(true);
	}
	public void Action_CloseSpicialOffer()
	{
		SoundManager.instance.PlayButtonSound();
		SpacialOfferPop.SetActive(false);
		startUpScreenScript.BgSwipe(false);
	}
	/// <summary>
	/// Derives flags from owned items: all five skin keys set "AllSkins", and each pack flag also
	/// sets the lower ones, so setting "Pack2" sets "Pack1" and "Pack0" too.
	/// </summary>
	public void CheckPackPurchase()
	{
		if (PlayerPrefs.HasKey("GlueySkine") && PlayerPrefs.HasKey("GoldySkine") && PlayerPrefs.HasKey("ketchupSkine") && PlayerPrefs.HasKey("RainbowSkine") && PlayerPrefs.HasKey("WaterySkine"))
		{
			PlayerPrefs.SetString("AllSkins", "Ok");

		}
		// "Pack0" needs the Goldy skin and removed ads.
		if (PlayerPrefs.HasKey("GoldySkine") && PlayerPrefs.HasKey("RemoveAds"))
		{
			PlayerPrefs.SetString("Pack0", "OK");
		}
		if (PlayerPrefs.HasKey("GoldySkine") && PlayerPrefs.HasKey("RemoveAds") && PlayerPrefs.HasKey("RainbowSkine"))
		{
			PlayerPrefs.SetString("Pack1", "OK");
			PlayerPrefs.SetString("Pack0", "OK");
		}
		if (PlayerPrefs.HasKey("AllSkins") && PlayerPrefs.HasKey("RemoveAds"))
		{
			PlayerPrefs.SetString("Pack2", "OK");
			PlayerPrefs.SetString("Pack1", "OK");
			PlayerPrefs.SetString("Pack0", "OK");
		}
		
	}
	/// <summary>
	/// Plays the achievement particle at the first child of the bought skin's entry under store
	/// child 10.
	/// </summary>
	public void PlaySkinpurchaseParticle(int index)
	{
		MainScript._instance.PlayAchivementParticle(StoreScreen.transform.GetChild(10).GetChild(index).GetChild(0).position);
	}

	/// <summary>
	/// Plays the achievement particle at the table child with this index.
	/// </summary>
	public void PLayBarPurchaseparticle(int index)
	{
		MainScript._instance.PlayAchivementParticle(_instace.startUpScreenScript.Table.GetChild(index).position);
	}
	/// <summary>
	/// Opens the custom promo pop and stores the index for the link. Index 1 shows the icon and
	/// message from the arrays; indices 2 to 4 hide the icon and child 5 and show one of children
	/// 6, 7 or 8 with a fixed message.
	/// </summary>
	public void showCustomAdsPop(int index)
	{
		CustomAdsPop.SetActive(true);
		indexofCustomADs = index;
		if (index == 1)
		{
			CustomAdsPop.transform.GetChild(3).GetComponent<Image>().sprite = iconsCustomAds[index];
			CustomAdsPop.transform.GetChild(2).GetComponent<Text>().text = UrlofCustomAds[index].message;
		}
		else if (index == 2)
		{
			CustomAdsPop.transform.GetChild(3).gameObject.SetActive(false);
			CustomAdsPop.transform.GetChild(5).gameObject.SetActive(false);
			CustomAdsPop.transform.GetChild(6).gameObject.SetActive(true);
			CustomAdsPop.transform.GetChild(2).GetComponent<Text>().text = "Follow us on Twitter, there’s 50 Cereal Bars in it for you, smash the button below to grab them!";
		}
		else if (index == 3)
		{
			CustomAdsPop.transform.GetChild(3).gameObject.SetActive(false);
			CustomAdsPop.transform.GetChild(5).gameObject.SetActive(false);
			CustomAdsPop.transform.GetChild(7).gameObject.SetActive(true);
			CustomAdsPop.transform.GetChild(2).GetComponent<Text>().text = "You scratch our back, we give you 50 Cereal Bars! Smash our Instagram button below and follow us now!";
		}
		else if (index == 4)
		{
			CustomAdsPop.transform.GetChild(3).gameObject.SetActive(false);
			CustomAdsPop.transform.GetChild(5).gameObject.SetActive(false);
			CustomAdsPop.transform.GetChild(8).gameObject.SetActive(true);
			CustomAdsPop.transform.GetChild(2).GetComponent<Text>().text = "Like Cereal Bars? We Like Like, if you know what I mean. Like, like us on Facebook, smash that link below for 50 Cereal Bars!";
		}
	}
	/// <summary>
	/// Opens the Android link of the promo stored by showCustomAdsPop.
	/// </summary>
	public void Action_ClickonViewCustomAds()
	{
		Application.OpenURL(UrlofCustomAds[indexofCustomADs].Android);
	}
	public void Action_ClickonCloseCustomAds()
	{
		CustomAdsPop.SetActive(false);
	}
	/// <summary>
	/// Fills store price labels from prices cached in PlayerPrefs under each product id. A missing
	/// price is copied from MainScript.ProductPrice and cached, so later calls work without it.
	/// </summary>
	public void UpdatePriceTag()
	{
		string tempPrice = string.Empty;
		string _removeAds = "com.pelranix.smash.removeads";
		string _10Bars = "com.pelranix.smash.buy10bars";
		string _50Bars = "com.pelranix.smash.buy50bars";
		string _200Bars = "com.pelranix.smash.buy200bars";
		string _6000Bars = "com.pelranix.smash.buy6000bars";
        string skin1 = "com.pelranix.smashdown.gluey";
        string skin2 = "com.pelranix.smashdown.goldy";
        string skin3 = "com.pelranix.smashdown.ketchup";
        string skin4 = "com.pelranix.smashdown.rainbow";
        string skin5 = "com.pelranix.smashdown.watery";
        string skin6 = "com.pelranix.smashdown.allskins";
		string pack0 = "com.pelranix.smashdown.emeraldpack";
		string pack1 = "com.pelranix.smashdown.rubypack";
		string pack2 = "com.pelranix.smashdown.sapphire";
		string pack3 = "com.pelranix.smashdown.diamond";
		string pack4 = "com.pelranix.smashdown.platinum";

		// Returns early while the price dictionary is empty, leaving isdataset false.
		if (MainScript._instance != null)
		{
			if(MainScript._instance.ProductPrice.Count < 1) { return; }
		}
        // Bar rows 1 to 4 of StorePop show the 10, 50, 200 and 6000 bar prices.
        if (PlayerPrefs.HasKey(_10Bars))
        {
            StorePop.transform.GetChild(1).GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(_10Bars);
        }
        else
        {
            // An empty 10-bar price ends the method before anything is cached.
            if(MainScript._instance.ProductPrice[_10Bars] == string.Empty) { return; }
            StorePop.transform.GetChild(1).GetChild(4).GetChild(0).GetComponent<Text>().text = MainScript._instance.ProductPrice[_10Bars];
            PlayerPrefs.SetString(_10Bars, MainScript._instance.ProductPrice[_10Bars]);
        }
        if (PlayerPrefs.HasKey(_50Bars))
        {
            StorePop.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(_50Bars);
        }
        else
        {
            StorePop.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = MainScript._instance.ProductPrice[_50Bars];
            PlayerPrefs.SetString(_50Bars, MainScript._instance.ProductPrice[_50Bars]);
        }

        if (PlayerPrefs.HasKey(_200Bars))
        {
            StorePop.transform.GetChild(3).GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(_200Bars);
        }
        else
        {
            StorePop.transform.GetChild(3).GetChild(4).GetChild(0).GetComponent<Text>().text = MainScript._instance.ProductPrice[_200Bars];
            PlayerPrefs.SetString(_200Bars, MainScript._instance.ProductPrice[_200Bars]);
        }
        if (PlayerPrefs.HasKey(_6000Bars))
        {
            StorePop.transform.GetChild(4).GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(_6000Bars);
        }
        else
        {
            StorePop.transform.GetChild(4).GetChild(4).GetChild(0).GetComponent<Text>().text = MainScript._instance.ProductPrice[_6000Bars];
            PlayerPrefs.SetString(_6000Bars, MainScript._instance.ProductPrice[_6000Bars]);
        }
        // Skin prices go to child 3 of the five skin rows and child 7 of the bundle row.
        if (!PlayerPrefs.HasKey(skin1))
        {
            PlayerPrefs.SetString(skin1, MainScript._instance.ProductPrice[ skin1]);
        }
        SkinePop.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(skin1);
        if (!PlayerPrefs.HasKey(skin2))
        {
            PlayerPrefs.SetString(skin2, MainScript._instance.ProductPrice[skin2]);
        }
        SkinePop.transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(skin2);
        if (!PlayerPrefs.HasKey(skin3))
        {
            PlayerPrefs.SetString(skin3, MainScript._instance.ProductPrice[skin3]);
        }
        SkinePop.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(skin3);

        if (!PlayerPrefs.HasKey(skin4))
        {
            PlayerPrefs.SetString(skin4, MainScript._instance.ProductPrice[skin4]);
        }
        SkinePop.transform.GetChild(3).GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(skin4);

        if (!PlayerPrefs.HasKey(skin5))
        {
            PlayerPrefs.SetString(skin5, MainScript._instance.ProductPrice[skin5]);
        }
        SkinePop.transform.GetChild(4).GetChild(3).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(skin5);
        if (!PlayerPrefs.HasKey(skin6))
        {
            PlayerPrefs.SetString(skin6, MainScript._instance.ProductPrice[skin6]);
        }
        SkinePop.transform.GetChild(5).GetChild(7).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(skin6);


        // Pack prices go to the offer entries under SpacialOfferPop child 6; each entry keeps its
        // label at a different child index.
        if (!PlayerPrefs.HasKey(pack0))
        {
            PlayerPrefs.SetString(pack0, MainScript._instance.ProductPrice[pack0]);
        }
        SpacialOfferPop.transform.GetChild(6).GetChild(0).GetChild(4).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(pack0);
        if (!PlayerPrefs.HasKey(pack1))
        {
            PlayerPrefs.SetString(pack1, MainScript._instance.ProductPrice[pack1]);
        }
        SpacialOfferPop.transform.GetChild(6).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(pack1);
        if (!PlayerPrefs.HasKey(pack2))
        {
            PlayerPrefs.SetString(pack2, MainScript._instance.ProductPrice[pack2]);
        }
        SpacialOfferPop.transform.GetChild(6).GetChild(2).GetChild(8).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(pack2);
        if (!PlayerPrefs.HasKey(pack3))
        {
            PlayerPrefs.SetString(pack3, MainScript._instance.ProductPrice[pack3]);
        }
        SpacialOfferPop.transform.GetChild(6).GetChild(3).GetChild(8).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(pack3);
        if (!PlayerPrefs.HasKey(pack4))
        {
            PlayerPrefs.SetString(pack4, MainScript._instance.ProductPrice[pack4]);
        }
        SpacialOfferPop.transform.GetChild(6).GetChild(4).GetChild(8).GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetString(pack4);

        // Marks that every price label was written.
        isdataset = true;
    }

}
