/*
 * Runs an endless falling game: ParentMove climbs every frame by damping toward a point 5 units
 * above itself, while pools of bones, platforms and background blocks are recycled from above the
 * screen back below it. Start lays out the pools and arms the three highest platforms with bombs.
 * StartGame's coroutine then enables steering and launches the once-per-second TimeCouter loop,
 * which drives elapsed time, speed steps, dirt stages and pool recycling. The isGameOver flag is
 * the switch read by LateUpdate, FixedUpdate, TimeCouter and the power-up callbacks.
 * CallOnGameOver receives the hitting bomb's transform and name, plays the blast, then offers a
 * single revive or the collection screen; CallOnRevive resumes the same run.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainScript : MonoBehaviour
{
    

    /// <summary>
    /// Climbs in LateUpdate while the run is live; the SmoothDamp target is always 5 units above
    /// its current y, so it never settles and smoothTime alone sets how fast it rises.
    /// </summary>
    public Transform ParentMove;
    public Transform Player;
    /// <summary>
    /// Recycled scenery: any block whose y passes 25 is moved down by 50.29 and restyled by
    /// ChangeDirt; Start fills the gem children of blocks 0 and 1, so at least two are expected.
    /// </summary>
    public Transform[] BackGroundBlocks;
    /// <summary>
    /// txt_Distance shows plateformCount, not Distance; txt_Speed shows speedCount rounded to two
    /// places with " M/h".
    /// </summary>
    public Text txt_Distance, txt_Speed;

    // ======================= GAME ==========================

    #region game
    // ========================================================
    #region properties  

    [HideInInspector]
    public float Distance = 0;
    /// <summary>
    /// isGameOver halts the climb, distance gain, speed counter and the TimeCouter body, while
    /// isMoveable only gates steering; isGameOver starts false, so the climb runs from the first
    /// frame.
    /// </summary>
    public bool isGameOver = false, isMoveable;
    Vector2 PrvPosTouch;
    Vector3 prvPos;

    #endregion

   
    public Text txt_taptostart;

    /// <summary>
    /// Elapsed-second thresholds, expected in the order they will be reached, at which TimeCouter
    /// calls ChangDirt; entry 0 also sets sppedIncressvalForView in Start.
    /// </summary>
    public int[] SpeedIncressTimes;
    /// <summary>
    /// Points at the next SpeedIncressTimes entry to match; it stops on the last index instead of
    /// running past the array.
    /// </summary>
    private int indexofTimeCount = 0;

    #region game runner system


    /// <summary>
    /// Pool of bone decorations; each one that rises above world y 6 is moved to the next free slot
    /// below the others.
    /// </summary>
    public GameObject[] Bones;
    /// <summary>
    /// Pool of platforms; children 0 to 9 are bomb variants whose child index is the value
    /// GetRandomeIndexOfBomb returns, and this script turns on one per arming.
    /// </summary>
    public GameObject[] plateforms;
    /// <summary>
    /// Shuffled index orders, read only by Start's initial layout.
    /// </summary>
    private List<int> randomIndexBones;
    private List<int> randomePlateform;
    /// <summary>
    /// bonsPosZ is copied from Bones[0] in Start and reused as the z of every placed bone.
    /// </summary>
    private float bonsPosZ, platefoemposZ;
    /// <summary>
    /// lastbonsPos tracks the most recently placed bone; lastposPlateform is assigned only in
    /// Start.
    /// </summary>
    private Transform lastbonsPos, lastposPlateform;


    public Animator PlayerAnimater;

    /// <summary>
    /// Set by the first instance whose Start runs; a later instance leaves it unchanged.
    /// </summary>
    public static MainScript _instance;

    public GameObject gameoverScreen, infoScreen;

    public int BoombMinIndex;
    public int boombMaxIndex;

    /// <summary>
    /// Sprites picked at random for background children whose names begin with "Dim".
    /// </summary>
    public Sprite[] Dimonds;

    public List<string> BoombNames;

    public ParticleSystem BlastParticle;
    public ParticleSystem ConfetiParticle;
    public ParticleSystem RewadGmsParticle;
    public ParticleSystem ExplosiveUpgradePrticle;
    public ParticleSystem AchivementParticle;

    /// <summary>
    /// Rewritten by SetBoomIndex with consecutive bomb numbers for the current time band; its
    /// length sets how many.
    /// </summary>
    public List<int> indexOfBombs;

    public CameraShake camerShakeScript;

    public TextMesh txt_Countdown;

    /// <summary>
    /// Set once a revive has been used, or when no rewarded video is ready at game over; while set,
    /// game over skips the revive screen.
    /// </summary>
    private bool isreviveOneTime;

    /// <summary>
    /// True for the 10 seconds of slow motion; TimeCouter then stops counting seconds but keeps
    /// recycling pools.
    /// </summary>
    private bool isSlowMotionActivated;

    public Transform invisibleButton, slowmotionButton, LevelUpNotification;

    /// <summary>
    /// X the power-up buttons slide to when shown; SetForIpnonX moves it 0.3 left per call.
    /// </summary>
    public float posXforPowerUps;

    //Sound and effects for Bombs 11 Bombs with posible sound .

    public AudioClip[] BombSound;
    /// <summary>
    /// Both arrays are indexed by the bomb number parsed in CallOnGameOver minus one;
    /// UpdatedBombSound is used once that bomb has any saved upgrade level.
    /// </summary>
    public AudioClip[] UpdatedBombSound;

    public AudioClip CoinCollectionSound, CollectSound2, CoinSoundOnRewadScreen, DoubleRewadSound, ExplosiveUpgradeSound, DingSound, FallingSound, FireStartSound, FlamGrowing, GenieTradeScreen, SpinCollectChereSound, BoostActivitedSound;


    #endregion game runner system
    #endregion

    /// <summary>
    /// Labels shown while each power is active; the game-over sequence hides both.
    /// </summary>
    public Text txt_invisible, txt_slowdown;

    public LoaderScript loaderScript;

    public Dictionary<string, string> ProductPrice;

    public GameObject AnimationText;
    public AchievementCollectionScript achivementScript;

    /// <summary>
    /// Shows timeCouter, the elapsed seconds counted by TimeCouter.
    /// </summary>
    public TextMesh txt_TimeCount;

    /// <summary>
    /// Holds one sprite array per bomb kind, each indexed by that kind's saved upgrade level.
    /// </summary>
    public ImagesForBoombs imagesScript;

    /// <summary>
    /// UI transforms pushed up one unit as a run starts.
    /// </summary>
    public Transform[] Buttons;
    /// <summary>
    /// Builds the opening layout. Order matters: both index permutations must exist before the
    /// loops read them, and posYofBonse and posYOfPlateforms keep the values these loops leave, so
    /// later recycling continues the same columns downward.
    /// </summary>
    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        ProductPrice = new Dictionary<string, string>();

        // Coroutine waits use scaled time, so with scale 1 one TimeCouter tick is one real second.
        Time.timeScale = 1;

        GenrateRandomeIndexofBones();
        GenrateRandomeIndexofPlateforms();

        bonsPosZ = Bones[0].transform.position.z;

        // initiize Bons 

        for (int i = 0; i < this.Bones.Length; i++)
        {
            // Bones start at y 1 and each next one is 1.5 to 2.5 units lower, at a random x in
            // -1..1, a tilt of -45..44 degrees (int Range excludes 45) and a uniform scale of
            // 0.3..0.7.
            this.Bones[randomIndexBones[i]].transform.position = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), posYofBonse, bonsPosZ);
            this.Bones[randomIndexBones[i]].transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(-45, 45));

            float scaleVal = UnityEngine.Random.Range(0.3f, 0.7f);
            this.Bones[randomIndexBones[i]].transform.localScale = new Vector3(scaleVal, scaleVal, 1);

            this.Bones[randomIndexBones[i]].SetActive(true);
            posYofBonse -= UnityEngine.Random.Range(1.5f, 2.5f);
        }
        // Records the lowest bone placed, the last in shuffled order.
        lastbonsPos = Bones[randomIndexBones[randomIndexBones.Count - 1]].transform;


        //initiize Platefroms 


        for (int i = 0; i < plateforms.Length; i++)
        {

            plateforms[randomePlateform[i]].SetActive(true);
            // Platforms go from y -3 downward, 4 to 5.5 units apart, in shuffled order; e.g. gaps
            // of 4.5 and 5 put the first three at -3, -7.5 and -12.5.
            plateforms[randomePlateform[i]].GetComponent<PlatformScript>().SetPos(this.posYOfPlateforms);
            posYOfPlateforms -= UnityEngine.Random.Range(4.0f, 5.5f);

        }
        // Only the first three, the highest, get a bomb now; with timeCouter at 0 each draw is
        // bomb 0, 1 or 2. The rest are armed by RepositionofPlateforms once they rise above y -15.
        for (int i = 0; i < 3; i++)
        {

            plateforms[randomePlateform[i]].transform.GetChild(this.GetRandomeIndexOfBomb()).gameObject.SetActive(true);
            plateforms[randomePlateform[i]].GetComponent<PlatformScript>().isBombSet = true;

        }

        lastposPlateform = plateforms[randomePlateform[randomePlateform.Count - 1]].transform;



        // Blocks 0 and 1 show their third child's gem set straight away, each "Dim" child with a
        // random gem sprite; ChangeDirt later picks among children 2 to 5.
        Transform BackGroundElemeents = BackGroundBlocks[0];
        for (int i = 0; i < BackGroundElemeents.GetChild(2).childCount; i++)
        {
            BackGroundElemeents.GetChild(2).GetChild(i).gameObject.SetActive(true);
            if (BackGroundElemeents.GetChild(2).GetChild(i).name.StartsWith("Dim"))
                BackGroundElemeents.GetChild(2).GetChild(i).GetComponent<SpriteRenderer>().sprite = Dimonds[UnityEngine.Random.Range(0, Dimonds.Length)];
        }

        BackGroundElemeents = BackGroundBlocks[1];
        for (int i = 0; i < BackGroundElemeents.GetChild(2).childCount; i++)
        {
            BackGroundElemeents.GetChild(2).GetChild(i).gameObject.SetActive(true);
            if (BackGroundElemeents.GetChild(2).GetChild(i).name.StartsWith("Dim"))
                BackGroundElemeents.GetChild(2).GetChild(i).GetComponent<SpriteRenderer>().sprite = Dimonds[UnityEngine.Random.Range(0, Dimonds.Length)];
        }

        Invoke("UpgradeBombImages", 0.5f);

        // Integer division happens before the multiply: an entry of 20 gives 3 * 0.2 = 0.6, while
        // 25 gives 2 * 0.2 = 0.4.
        sppedIncressvalForView = (60 / SpeedIncressTimes[0]) * 0.2f;
    }

    /// <summary>
    /// Applies each bomb kind's saved upgrade level to every platform: child k gets the sprite at
    /// index PlayerPrefs "Boomb{k}UpgradeIndex" (0 when unset) from that kind's array, so each
    /// array needs an entry for every reachable level.
    /// </summary>
    public void UpgradeBombImages()
    {
        for (int k = 0; k < plateforms.Length; k++)
        {
            for (int i = 0; i < 10; i++)
            {
                plateforms[k].transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = imagesScript.MolotoveBombSprites[PlayerPrefs.GetInt("Boomb0UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = imagesScript.NormalBombSprites_2[PlayerPrefs.GetInt("Boomb1UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(2).GetComponent<SpriteRenderer>().sprite = imagesScript.GranadeBombSprites_3[PlayerPrefs.GetInt("Boomb2UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(3).GetComponent<SpriteRenderer>().sprite = imagesScript.BoxofGranadesBombSprites_4[PlayerPrefs.GetInt("Boomb3UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(4).GetComponent<SpriteRenderer>().sprite = imagesScript.TntBombSprites_5[PlayerPrefs.GetInt("Boomb4UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(5).GetComponent<SpriteRenderer>().sprite = imagesScript.DynamiteBombSprites_6[PlayerPrefs.GetInt("Boomb5UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(6).GetComponent<SpriteRenderer>().sprite = imagesScript.MissileBombSprites_7[PlayerPrefs.GetInt("Boomb6UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(7).GetComponent<SpriteRenderer>().sprite = imagesScript.NukeBombSprites_8[PlayerPrefs.GetInt("Boomb7UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(8).GetComponent<SpriteRenderer>().sprite = imagesScript.AtomBombSprites_9[PlayerPrefs.GetInt("Boomb8UpgradeIndex", 0)];
                plateforms[k].transform.GetChild(9).GetComponent<SpriteRenderer>().sprite = imagesScript.ActualuatomBombSprites_10[PlayerPrefs.GetInt("Boomb9UpgradeIndex", 0)];


            }
        }

    }

    #region game runner system

    /// <summary>
    /// Runs two seconds into a run through Invoke; a run that already ended keeps the sky shown.
    /// </summary>
    private void skyBgOff()
    {
        if (!isGameOver)
        {
            SkyBg.SetActive(false);
        }
    }


    /// <summary>
    /// Steering runs before the game-over check, gated only by isMoveable; the return then stops
    /// the climb, distance gain and block recycling.
    /// </summary>
    void LateUpdate()
    {
        // Move Player While Game Is On 
        if (isMoveable)
        {

            txt_Distance.text = "" + plateformCount;

            if (Input.GetMouseButton(0))
            {
                // On touch devices GetMouseButton(0) is also true while a finger is down, so touch
                // is checked first; the player moves in local space by 0.005 units per pixel of
                // finger travel, in the finger's direction, and x is clamped to ±1.6.
                if (Input.touchCount > 0)
                {
                    Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                    float speed = -0.005f;
                    Player.Translate(-touchDeltaPosition.x * speed, 0, 0);

                    Player.position = new Vector3(Mathf.Clamp(Player.position.x, -1.6f, 1.6f), Player.position.y, Player.position.z);
                }
                else if ((Input.GetAxis("Mouse X") > -4) && (Input.GetAxis("Mouse X") < 4))
                {

                    // Mouse deltas of 4 or more either way in one frame are ignored; smaller ones
                    // move the player by half the delta, with x clamped to ±1.5.
                    Player.position = Player.position + new Vector3((Input.GetAxis("Mouse X") * 0.5f), 0, 0);
                    Player.position = new Vector3(Mathf.Clamp(Player.position.x, -1.5f, 1.5f), Player.position.y, Player.position.z);
                }
            }
        }
        if (isGameOver)
            return;

        // yVelocity carries SmoothDamp's velocity between frames; because the target is always 5
        // above, the rise never settles, and doubling smoothTime in slow motion slows it.
        float p = Mathf.SmoothDamp(ParentMove.position.y, ParentMove.position.y + 5, ref yVelocity, smoothTime);
        ParentMove.position = new Vector3(ParentMove.position.x, p, ParentMove.position.z);


        // Every 10th rendered frame Distance gains 0.1 to 0.15 times (indexOfDirt + 1); e.g. at
        // stage 2 that is 0.3 to 0.45, so the gain per second depends on frame rate.
        if (Time.frameCount % 10 == 0)
            Distance += UnityEngine.Random.Range(0.1f * (indexOfDirt + 1), 0.15f * (indexOfDirt + 1));



        for (int i = 0; i < BackGroundBlocks.Length; i++)
        {
            // A block passing y 25 is moved 50.29 down and restyled with the current dirt stage.
            if (BackGroundBlocks[i].position.y > 25)
            {
                BackGroundBlocks[i].position = BackGroundBlocks[i].position - new Vector3(0, 50.29f, 0);
                ChangeDirt(BackGroundBlocks[i]);
            }
        }
    }


    /// <summary>
    /// Dirt sprites per depth stage, indexed by indexOfDirt; ChangDirt stops the index at the last
    /// one.
    /// </summary>
    public Sprite[] Dirts;
    public int indexOfDirt;

    public GameObject SkyBg;

    /// <summary>
    /// The parameter is a background block. Children 0 and 1 each need at least four sprite
    /// children, all set to the current dirt. Each of the four passes turns off children 2 to 5 and
    /// turns on one at random (int Range excludes 6, so 2..5), so only the last pass's pick stays
    /// visible, with its children reactivated and its "Dim" gems re-rolled.
    /// </summary>
    public void ChangeDirt(Transform plateforms)
    {
        for (int j = 0; j < 4; j++)
        {
            plateforms.GetChild(0).GetChild(j).GetComponent<SpriteRenderer>().sprite = Dirts[indexOfDirt];
            plateforms.GetChild(1).GetChild(j).GetComponent<SpriteRenderer>().sprite = Dirts[indexOfDirt];
            for (int i = 2; i < 6; i++)
                plateforms.GetChild(i).gameObject.SetActive(false);

            int index = UnityEngine.Random.Range(2, 6);
            plateforms.GetChild(index).gameObject.SetActive(true);
            for (int k = 0; k < plateforms.GetChild(index).childCount; k++)
            {
                plateforms.GetChild(index).GetChild(k).gameObject.SetActive(true);
                if (plateforms.GetChild(index).GetChild(k).name.StartsWith("Dim"))
                    plateforms.GetChild(index).GetChild(k).GetComponent<SpriteRenderer>().sprite = Dimonds[UnityEngine.Random.Range(0, Dimonds.Length)];
            }
        }

    }

    public void StartGame()
    {
        StartCoroutine(this.StartGameAnimation());
    }

    /// <summary>
    /// Timeline: buttons slide up 1 unit; at 1.4 s steering and PlayerMovement turn on and the
    /// player glides to y 0 over 1.2 s; at 1.9 s owned power-up buttons slide in and isGameOver
    /// clears; at 2.6 s TimeCouter starts, so the first counted second lands near 3.6 s.
    /// </summary>
    IEnumerator StartGameAnimation()
    {
        Debug.Log("Srtart Game Call");
        SoundManager.instance.StartBgSound();
        // Skin children are offset by one, so a selectSkin of -1, which TimeCouter and Revive test
        // for, maps to child 0, and an unset key (0) maps to child 1.
        ShopScreenScript._instace.PlayerParent.GetChild(PlayerPrefs.GetInt("selectSkin") + 1).GetComponent<Animator>().SetInteger("Falling", 1);
        for (int i = 0; i < Buttons.Length; i++)
            Buttons[i].DOMoveY(Buttons[i].transform.position.y + 1, 0.2f);
        
        yield return new WaitForSeconds(1.4f);
        isMoveable = true;
        Player.GetComponent<PlayerMovement>().enabled = true;

        txt_Speed.text = "" + System.Math.Round(speedCount, 2) + " M/h";

        Player.DOMoveY(0, 1.2f);
        yield return new WaitForSeconds(0.15f);
        yield return new WaitForSeconds(0.35f);
        // Boost3 and Boost4 are saved counts of slow-motion and invisibility uses; a button
        // appears only when at least one use remains.
        if (PlayerPrefs.GetInt("Boost3", 0) > 0)
        {
            slowmotionButton.gameObject.SetActive(true);
            slowmotionButton.DOMoveX(posXforPowerUps, 0.5f);
        }
        if (PlayerPrefs.GetInt("Boost4", 0) > 0)
        {
            invisibleButton.gameObject.SetActive(true);
            invisibleButton.DOMoveX(posXforPowerUps, 0.5f);
        }
        isGameOver = false;
        PlayJellyParticle(true);
        Invoke("skyBgOff", 2);
        yield return new WaitForSeconds(0.7f);
        StartCoroutine(TimeCouter());

    }

    /// <summary>
    /// Shows or hides Player child 0 together with the selected skin's child inside it.
    /// </summary>
    private void PlayJellyParticle(bool active)
    {
        if (active)
        {
            Player.GetChild(0).gameObject.SetActive(true);
            Player.GetChild(0).GetChild(PlayerPrefs.GetInt("selectSkin") + 1).gameObject.SetActive(true);
        }
        else
        {
            Player.GetChild(0).gameObject.SetActive(false);
            Player.GetChild(0).GetChild(PlayerPrefs.GetInt("selectSkin") + 1).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// SmoothDamp time for the climb; lower values climb faster.
    /// </summary>
    public float smoothTime = 0.01f;
    float yVelocity = 1;
    /// <summary>
    /// Called every fifth counted second. smoothTime drops by 0.05 only while above 0.5, so at the
    /// default 0.01 only the speed-text step grows, by 0.1 per call: from 0.002 to 0.102 at second
    /// 5.
    /// </summary>
    public void SpeedIncress()
    {
        if (smoothTime > 0.5f)
            smoothTime -= 0.05f;

        SpeedTextValChengePerFrameCount += 0.1f;

    }

    public void ChangDirt()
    {
        // Stops at the last sprite, so ChangeDirt's Dirts[indexOfDirt] stays in range even when
        // slow motion repeats the last SpeedIncressTimes second.
        if (indexOfDirt < Dirts.Length - 1)
        {
            indexOfDirt++;
            if (indexOfDirt == 1)
            {
                achivementScript.TheCrustAchievement();
            }
            else if (indexOfDirt == 2)
            {
                achivementScript.UntoldRichesAchievement();
            }
            else if (indexOfDirt == 3)
            {
                achivementScript.FurtherVenturesAchievement();
            }
        }

    }



    /// <summary>
    /// Next y for a recycled bone and for a recycled platform; both only decrease, continuing
    /// Start's layout.
    /// </summary>
    float posYofBonse = 1, posYOfPlateforms = -3;
    int speedIncressCount = 1;
    /// <summary>
    /// speedCount is the shown speed; the step below is added to it every fifth physics step and
    /// grows in SpeedIncress.
    /// </summary>
    float speedCount = 0.1f;
    float SpeedTextValChengePerFrameCount = 0.002f;

    public float timeCouter = 0;
    /// <summary>
    /// Never exits: once started it ticks every scaled second for the object's life, and a game
    /// over only skips the body, so a revive needs no restart. Seconds stop counting in slow motion
    /// while pools keep recycling, so bomb bands, speed steps and dirt thresholds freeze for those
    /// 10 seconds.
    /// </summary>
    IEnumerator TimeCouter()
    {
        timeCouter = 0;
        while (true)
        {

            yield return new WaitForSeconds(1);
            if (isGameOver == false)
            {
                if (!isSlowMotionActivated)
                {
                    timeCouter++;
                    txt_TimeCount.text = "" + timeCouter;
                    // At second 5 the jelly effect and Player child 1 are switched off and the
                    // skin's child under Player child 3 is shown, mirrored on the shop's player
                    // model.
                    if (timeCouter == 5)
                    {
                        PlayJellyParticle(false);
                        Player.GetChild(1).gameObject.SetActive(false);
                        Player.GetChild(3).GetChild(PlayerPrefs.GetInt("selectSkin") + 1        ).gameObject.SetActive(true);
                        if (PlayerPrefs.GetInt("selectSkin") == -1)
                        {
                            Player.GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
                        }
                        ShopScreenScript._instace.PlayerParent.GetChild(PlayerPrefs.GetInt("selectSkin") + 1).GetChild(0).GetChild(0).gameObject.SetActive(true);

                    }
                    // Repeated every tick past second 10, so both effects stay off whatever turned
                    // them on.
                    if (timeCouter > 10)
                    {
                        PlayJellyParticle(false);
                        Player.GetChild(1).gameObject.SetActive(false);

                    }


                    // Seconds 5, 10, 15 and so on each call SpeedIncress once; the check sits in
                    // the counting branch, so a frozen second cannot repeat it.
                    if (timeCouter % 5 == 0)
                    {
                        SpeedIncress();
                    }
                }

                #region game runner logifc 
                // These run even in slow motion, because LateUpdate keeps the world climbing.
                RepositionofBons();
                UpdateBombIndex();
                RepositionofPlateforms();
                #endregion  game runner logifc 

                // Example: with SpeedIncressTimes {30, 60, 90}, seconds 30 and 60 advance the
                // stage and the index, 90 advances the stage while the index stays 2, and from
                // second 91 sppedIncressvalForView is zeroed each tick.
                if (timeCouter == SpeedIncressTimes[indexofTimeCount])
                {
                    ChangDirt();
                    if (indexofTimeCount < SpeedIncressTimes.Length - 1)
                        indexofTimeCount++;
                }
                else if (timeCouter > SpeedIncressTimes[SpeedIncressTimes.Length - 1])
                {
                    sppedIncressvalForView = 0;
                }
            }

        }
    }

    #region game runner logifc 
    /// <summary>
    /// Any bone risen above world y 6 is moved to the next slot below in local coordinates, given a
    /// fresh x and tilt while keeping Start's scale, has its children turned back on, and becomes
    /// the new lowest bone.
    /// </summary>
    void RepositionofBons()
    {
        for (int i = 0; i < Bones.Length; i++)
        {
            if (Bones[i].transform.position.y > 6)
            {
                Bones[i].transform.position = lastbonsPos.localPosition;
                Bones[i].transform.localPosition = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), posYofBonse, bonsPosZ);
                Bones[i].transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(-45, 45));


                posYofBonse -= UnityEngine.Random.Range(1.5f, 2.5f);
                for (int j = 0; j < Bones[i].transform.childCount; j++)
                {
                    Bones[i].transform.GetChild(j).gameObject.SetActive(true);
                }
                lastbonsPos = Bones[i].transform;
            }

        }
    }
    public int plateformCount = 0;
    /// <summary>
    /// Two thresholds: above y 7 a platform goes to the next slot 3.5 to 5.5 units below, all its
    /// children are hidden and it is disarmed; between -15 and 7 an unarmed platform gets one bomb.
    /// Arming waits for the rise above -15, so the bomb kind follows the time band then, not at
    /// recycling.
    /// </summary>
    void RepositionofPlateforms()
    {


        for (int i = 0; i < plateforms.Length; i++)
        {
            if (plateforms[i].transform.position.y > 7)
            {
                plateforms[i].GetComponent<PlatformScript>().SetPos(posYOfPlateforms);
                posYOfPlateforms -= UnityEngine.Random.Range(3.5f, 5.5f);
                {

                    for (int j = 0; j < plateforms[i].transform.childCount; j++)
                    {
                        plateforms[i].transform.GetChild(j).gameObject.SetActive(false);
                    }
                }

                plateforms[i].GetComponent<PlatformScript>().isBombSet = false;

            }
            else if (plateforms[i].transform.position.y > -15 && !plateforms[i].GetComponent<PlatformScript>().isBombSet)
            {
                plateforms[i].GetComponent<PlatformScript>().isBombSet = true;
                plateforms[i].transform.GetChild(this.GetRandomeIndexOfBomb()).gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Counts one passed platform for the run and adds one to the lifetime total saved under
    /// "TotalPateformPassed"; plateformCount is never reset in this class, so a revived run keeps
    /// counting, and every fifth platform shows AnimationText for one second.
    /// </summary>
    public void PlateformDataupdate()
    {
        plateformCount++;
        txt_Distance.text = "" + plateformCount;
        SoundManager.instance.Play_Extra_Audio(DingSound);

        if (plateformCount % 5 == 0)
        {
            AnimationText.SetActive(true);
            CallbackDelay.Instance.CallAndDelay(1, () => AnimationText.SetActive(false));
        }

        PlayerPrefs.SetInt("TotalPateformPassed", PlayerPrefs.GetInt("TotalPateformPassed", 0) + 1);

        achivementScript.TrackFallingCoutingV2(plateformCount);
    }

    /// <summary>
    /// Builds a random order of all bone indices by drawing until every index is present; Contains
    /// rejects repeats, so each index appears once and expected draws grow about as n ln n.
    /// </summary>
    void GenrateRandomeIndexofBones()
    {
        randomIndexBones = new List<int>();
        int rIndex = UnityEngine.Random.Range(0, Bones.Length);
        randomIndexBones.Add(rIndex);
        while (randomIndexBones.Count != Bones.Length)
        {
            rIndex = UnityEngine.Random.Range(0, Bones.Length);
            if (!randomIndexBones.Contains(rIndex) && !((Bones[randomIndexBones[randomIndexBones.Count - 1]].name).Equals(Bones[rIndex])))
                randomIndexBones.Add(rIndex);
        }
    }

    /// <summary>
    /// Same rejection shuffle for platforms; an empty array leaves an empty list.
    /// </summary>
    void GenrateRandomeIndexofPlateforms()
    {
        randomePlateform = new List<int>();
        while (randomePlateform.Count != plateforms.Length)
        {
            int rIndex = UnityEngine.Random.Range(0, plateforms.Length);
            if (!randomePlateform.Contains(rIndex))
                randomePlateform.Add(rIndex);
        }
    }

    #endregion

    /// <summary>
    /// sppedIncressvalForView is set in Start and zeroed once the last SpeedIncressTimes threshold
    /// has passed.
    /// </summary>
    float sppedIncressvalForView;
    float SppedValToIncress;
    int frameCount = 0;
    /// <summary>
    /// Every fifth physics step adds the current step to speedCount; at Unity's default 0.02 s
    /// fixed step that is ten times a second, so a step of 0.002 raises the shown speed by 0.02 per
    /// second.
    /// </summary>
    private void FixedUpdate()
    {
        if (isGameOver)
            return;
        frameCount++;

        if (frameCount % 5 == 0)
        {
            speedCount = speedCount + SpeedTextValChengePerFrameCount;

            txt_Speed.text = "" + System.Math.Round(speedCount, 2) + " M/h";
        }

    }
    #endregion
    // =============================== GAME OVER ===========================
    #region GAME OVER
    // =====================================================================
    #region show end page

    public void CallOnGameOver(Transform posOfBomb, string nameOfBomb)
    {
        Debug.Log(" Name Of Bomb : " + nameOfBomb);
        // The number is the part before the first underscore minus its first four characters:
        // "Bomb3_x" gives 3 and "Bomb11_x" gives 11. GameOverParticleefact reads it back as index
        // - 1 for the sound slot and the "Boomb{n}UpgradeIndex" key, so "Bomb3" maps to slot 2. A
        // name without a number there makes int.Parse throw before the coroutine starts.
        int index = int.Parse(nameOfBomb.Split('_')[0].Substring(4).Trim());
        DataManagerScript._instace.index = index;
        
        StartCoroutine(CallOnGameOverCoroutine(posOfBomb, nameOfBomb));
    }

    /// <summary>
    /// isGameOver is set before the blast, so the climb, speed counter and TimeCouter body stop
    /// while the effects play; the player's collider stays off until a revive turns it back on.
    /// </summary>
    IEnumerator CallOnGameOverCoroutine(Transform posOfBomb, string nameOfBomb)
    {
        Debug.Log("Total XP : " + Distance * 100 + " Distance : " + Distance);
        if (nameOfBomb.StartsWith("Bomb11_"))
        {
            Debug.Log("WORLDENDINGAchievement ");
            achivementScript.WORLDENDINGAchievement();
        }
        Handheld.Vibrate();
        isMoveable = false;
        Player.GetComponent<PlayerMovement>().enabled = false;
        isGameOver = true;
        PlayJellyParticle(false);

        txt_slowdown.gameObject.SetActive(false);
        txt_invisible.gameObject.SetActive(false);

        GameOverParticleefact(posOfBomb.position, posOfBomb.name);
        camerShakeScript.enabled = true;
        Player.GetChild(1).gameObject.SetActive(false);

        Player.GetChild(7).gameObject.SetActive(false);
        Player.GetComponent<Collider2D>().enabled = false;

        for (int i = 0; i < Player.GetChild(3).GetChild(PlayerPrefs.GetInt("selectSkin") + 1).childCount; i++)
            Player.GetChild(3).GetChild(PlayerPrefs.GetInt("selectSkin") + 1).GetChild(i).GetComponent<SpriteRenderer>().enabled = false;


        // FindGameObjectsWithTag returns only active objects; the first tagged box within 3 units
        // of the player is hidden and the reward burst plays at its spot, otherwise at the player.
        GameObject[] Tresurebox = GameObject.FindGameObjectsWithTag("Tresurebox");
        bool isFindit = false;
        for (int i = 0; i < Tresurebox.Length; i++)
        {
            if (Vector2.Distance(Player.transform.position, Tresurebox[i].transform.position) < 3)
            {
                isFindit = true;
                Tresurebox[i].SetActive(false);
                RewadGmsParticle.transform.position = Tresurebox[i].transform.position;
                break;
            }
        }
        if (!isFindit)
            RewadGmsParticle.transform.position = Player.position;

        // Stop then Play restarts the burst even if it is still running.
        RewadGmsParticle.Stop();
        RewadGmsParticle.Play();


        yield return new WaitForSeconds(1.5f);

        ShopScreenScript._instace.SpeedHader.SetActive(false);
        camerShakeScript.enabled = false;
        ShopScreenScript._instace.startUpScreenScript.ShowTable(true);
        

        // The revive offer needs a rewarded video from either ad source; with none ready the flag
        // is set and the run goes straight to the collection screen. CallOnRevive sets the same
        // flag, so after one revive later game overs skip the offer.
        if (Advertisement.IsReady("rewardedVideo") || AdManagerScript._instace.rewardBasedVideo.IsLoaded())
        {

        }
        else
        {
            isreviveOneTime = true;
        }

        if (isreviveOneTime)
            ShopScreenScript._instace.ViewCollectionScreen(false);
        else
        {
            gameoverScreen.SetActive(true);
            gameoverScreen.transform.GetChild(0).GetComponent<SpriteRenderer>().DOFade(0.7f, 0.2f);
        }

    }
    #endregion


    #region Reposition  of Bomb 
    /// <summary>
    /// Seconds 0 to 10 and 121 to 180 match no band, so indexOfBombs keeps its previous values
    /// there.
    /// </summary>
    void UpdateBombIndex()
    {
        if (timeCouter > 10 && timeCouter <= 20)//10-20  : {1,2,3}
        {
            SetBoomIndex(1);
        }
        else if (timeCouter > 20 && timeCouter <= 30)//20-30  : {2,3,4}
        {
            SetBoomIndex(2);
        }
        else if (timeCouter > 30 && timeCouter <= 45)//30-45  : {3,4,5}
        {
            SetBoomIndex(3);
        }
        else if (timeCouter > 45 && timeCouter <= 60)//45-60  : {4,5,6}
        {
            SetBoomIndex(4);
        }
        else if (timeCouter > 60 && timeCouter <= 90)//60-90  : {5,6,7}
        {
            SetBoomIndex(5);
        }
        else if (timeCouter > 90 && timeCouter <= 120)//90-120  : {6,7,8}
        {
            SetBoomIndex(6);
        }
        else if (timeCouter > 180)//180-... : {7,8,9}
        {
            SetBoomIndex(7);
        }
    }

    /// <summary>
    /// Fills the list with consecutive numbers from startIndex: with three entries, 4 gives {4, 5,
    /// 6}.
    /// </summary>
    void SetBoomIndex(int startIndex)
    {
        for (int i = 0; i < indexOfBombs.Count; i++)
        {
            indexOfBombs[i] = startIndex;
            startIndex++;
        }
    }

    int GetRandomeIndexOfBomb()
    {
        // Range(0,101) on ints draws 0..100; within each time band the last test, "rIndex > 50" or
        // similar, covers the rest, and after 180 seconds 100 alone arms bomb 10.
        int rIndex = UnityEngine.Random.Range(0, 101);
         // Example at second 35: 0..10 gives bomb 2 (11 of 101 draws), 11..25 bomb 3, 26..50 bomb
         // 4, and 51..100 bomb 5, about half.
         if (timeCouter < 10)
        {
            if (rIndex <= 33)
                return 0;
            else if (rIndex > 33 && rIndex <= 66)
                return 1;
            else if (rIndex > 66)
                return 2;
        }
        else if (timeCouter > 10 && timeCouter <= 20)
        {
            if (rIndex <= 21)
                return 0;
            else if (rIndex > 21 && rIndex <= 43)
                return 1;
            else if (rIndex > 43 && rIndex <= 65)
                return 2;
            else if (rIndex > 65)
                return 3;
        }
        else if (timeCouter > 20 && timeCouter <= 30)
        {
            if (rIndex <= 10)
                return 1;
            else if (rIndex > 10 && rIndex <= 25)
                return 2;
            else if (rIndex > 25 && rIndex <= 50)
                return 3;
            else if (rIndex > 50)
                return 4;
        }
        else if (timeCouter > 30 && timeCouter <= 45)
        {
            if (rIndex <= 10)
                return 2;
            else if (rIndex > 10 && rIndex <= 25)
                return 3;
            else if (rIndex > 25 && rIndex <= 50)
                return 4;
            else if (rIndex > 50)
                return 5;
        }
        else if (timeCouter > 45 && timeCouter <= 60)
        {
            if (rIndex <= 10)
                return 3;
            else if (rIndex > 10 && rIndex <= 25)
                return 4;
            else if (rIndex > 25 && rIndex <= 50)
                return 5;
            else if (rIndex > 50)
                return 6;
        }
        else if (timeCouter > 60 && timeCouter <= 90)
        {
            if (rIndex <= 10)
                return 4;
            else if (rIndex > 10 && rIndex <= 25)
                return 5;
            else if (rIndex > 25 && rIndex <= 50)
                return 6;
            else if (rIndex > 50)
                return 7;
        }
        else if (timeCouter > 90 && timeCouter <= 120)
        {
            if (rIndex <= 10)
                return 5;
            else if (rIndex > 10 && rIndex <= 25)
                return 6;
            else if (rIndex > 25 && rIndex <= 50)
                return 7;
            else if (rIndex > 50)
                return 8;
        }
        else if (timeCouter > 120 && timeCouter <= 180)
        {
            if (rIndex <= 15)
                return 6;
            else if (rIndex > 15 && rIndex <= 55)
                return 7;
            else if (rIndex > 55 && rIndex <= 95)
                return 8;
            else if (rIndex > 95)
                return 9;
        }
        else if (timeCouter > 180)
        {
            if (rIndex <= 39)
                return 7;
            else if (rIndex > 39 && rIndex <= 79)
                return 8;
            else if (rIndex > 79 && rIndex <= 99)
                return 9;
            else if (rIndex == 100)
                return 10;
        }

        // Reached when no band matches, which happens at exactly 10 seconds.
        return 0;
    }
    #endregion

    /// <summary>
    /// Places and sizes the blast: its scale is a distance stage times an upgrade multiplier,
    /// clamped to 0.4..1.35, with the "Bomb11_" kind fixed at 1.6.
    /// </summary>
    public void GameOverParticleefact(Vector3 posOfBomb,string nameofBomb)
    {
        float i = 0.5f;
        for (float j = 10; j < 200; j += 10)
        {
            if (timeCouter < j)
                break;
            i += 0.1f;
        }
        // Puts the blast 5 units lower in z than the bomb.
        BlastParticle.transform.position = posOfBomb - new Vector3(0, 0, 5);
        var val = 1f;
        // GetInt without a default returns 0 for an unsaved key, which keeps val at 1 and picks
        // the base sound; levels 1 to 8 map to multipliers 1.1 to 1.8, and any other level keeps
        // 1.
        int level_1 = PlayerPrefs.GetInt("Boomb" + (DataManagerScript._instace.index-1)+"UpgradeIndex");
        if (level_1 == 1)
        {
            val = 1.1f;
        }
        else if (level_1 == 2)
        {
            val = 1.15f;
        }
        else if (level_1 == 3)
        {
            val = 1.2f;
        }
        else if (level_1 == 4)
        {
            val = 1.25f;
        }
        else if (level_1 == 5)
        {
            val = 1.4f;
        }
        else if (level_1 == 6)
        {
            val = 1.5f;
        }
        else if (level_1 == 7)
        {
            val = 1.6f;
        }
        else if (level_1 == 8)
        {
            val = 1.8f;
        }
        if (level_1 > 0)
        SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.UpdatedBombSound[DataManagerScript._instace.index - 1]);
        else
            SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.BombSound[DataManagerScript._instace.index - 1]);
        Debug.Log("Dist : " + Distance + " Val Of Bomb : " + val);
        var TempDistance = Distance;
        float incressVal = 0.05f;
        float empDist = 0.4f;
        // Distances in [0.4 + j, 1.4 + j) for j 1..9 collapse to 0.4 + 0.05j: Distance 3.7 falls
        // in j = 3 and becomes 0.55, and with a level-4 bomb 0.55 * 1.25 = 0.6875. Below 1.4 or
        // from 10.4 up the raw distance is kept, so 12 clamps to 1.35.
        for (int j=1;j<10;j++)
        {
            if(TempDistance>=empDist +j &&TempDistance<empDist+j+1)
            {
                TempDistance = 0.4f + incressVal * j;
                Debug.Log("i : "+j);
                break;
            }
        }
        
        var TotalSize = (TempDistance) * val;
        Debug.Log("Dist : "+TempDistance + " total : " +TotalSize);
        if (TotalSize > 1.35f)
            TotalSize = 1.35f;
       else if (TotalSize < 0.4f)
            TotalSize = 0.4f;

		if (nameofBomb.StartsWith("Bomb11_"))
			TotalSize = 1.6f;

		Debug.Log("Bomb Naem : " + nameofBomb);
        BlastParticle.transform.localScale = Vector3.one * (TotalSize);
        BlastParticle.Play();
    }



    #endregion

    

    #region revive
    // ==============================================
    public void CallOnRevive()
    {
        // Marks the single revive as used before resuming, so the next game over goes straight to
        // the collection screen.
        isreviveOneTime = true;
        ShopScreenScript._instace.SpeedHader.SetActive(true);
        ShopScreenScript._instace.startUpScreenScript.HideTable();
        StartCoroutine(Revive());
    }
    /// <summary>
    /// The player's collider stays off and isGameOver stays set through the 3-2-1 countdown, so the
    /// world is frozen and nothing collides with the player until both are restored at the end.
    /// </summary>
    IEnumerator Revive()
    {
        gameoverScreen.SetActive(false);
        ShopScreenScript._instace.CoinsViewPanel2.SetActive(false);
        Player.GetChild(7).gameObject.SetActive(true);
        Player.GetChild(1).gameObject.SetActive(false);
        Player.transform.position = new Vector3(0, Player.transform.position.y, Player.transform.position.z);
        Player.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        txt_Countdown.text = "3";
        txt_Countdown.transform.DOScale(Vector3.zero, 1);
        yield return new WaitForSeconds(1f);

        txt_Countdown.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
        txt_Countdown.text = "2";
        txt_Countdown.transform.DOScale(Vector3.zero, 1);
        yield return new WaitForSeconds(1f);

        txt_Countdown.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
        txt_Countdown.text = "1";
        txt_Countdown.transform.DOScale(Vector3.zero, 1);
        yield return new WaitForSeconds(1f);


        Player.GetComponent<Collider2D>().enabled = true;

        for (int i = 0; i < Player.GetChild(3).GetChild(PlayerPrefs.GetInt("selectSkin")+1).childCount; i++)
            Player.GetChild(3).GetChild(PlayerPrefs.GetInt("selectSkin") + 1).GetChild(i).GetComponent<SpriteRenderer>().enabled = true;

        // Effects are restored to match elapsed time: jelly before 5 s, Player child 1 and the
        // skin extra from 5 to 9 s, both off from 11 to 25 s; at exactly 10 s or from 26 s they
        // stay as game over left them.
        if (timeCouter < 5)
            PlayJellyParticle(true);
        else if (timeCouter >= 5 && timeCouter < 10)
        {
            PlayJellyParticle(false);
            Player.GetChild(1).gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("selectSkin") == -1)
            {
                Player.GetChild(3).GetChild(0).GetChild(0).gameObject.SetActive(true);
            }
            ShopScreenScript._instace.PlayerParent.GetChild(PlayerPrefs.GetInt("selectSkin") + 1).GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
        else if (timeCouter > 10 && timeCouter < 26)
        {
            PlayJellyParticle(false);
            Player.GetChild(1).gameObject.SetActive(false);
        }
        isGameOver = false;
        Player.GetComponent<PlayerMovement>().enabled = true;
        isMoveable = true;
    }

    #endregion

    #region skils

    // ======================= Power ups Skils =====================

    #region invisible
    public void ActiveInvisiblePower()
    {
        // Spends one saved use first, so the button slides out to x 6 when that was the last.
        PlayerPrefs.SetInt("Boost4", PlayerPrefs.GetInt("Boost4",0)-1);
        Debug.Log("Active Invisible Power ");
        invisibleButton.GetComponent<Collider2D>().enabled = false;
        invisibleButton.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        achivementScript.ShiftyAchievement();
        if (PlayerPrefs.GetInt("Boost4") < 1)
            invisibleButton.DOMoveX(6, 0.5f);
        // Invisibility is the player's collider switched off for 15 seconds.
        Player.GetComponent<Collider2D>().enabled = false;
        txt_invisible.gameObject.SetActive(true);
        txt_invisible.color = Color.white;
        SoundManager.instance.Play_Sfx_With_Force(BoostActivitedSound);
        // After 15 seconds nothing is restored if the run has ended, leaving the collider as game
        // over or revive set it; the button returns only if uses remain.
        CallbackDelay.Instance.CallAndDelay(15, () =>
        {
            if (!isGameOver)
            {
                Debug.Log("Dactive Invisible Power ");
                Player.GetComponent<Collider2D>().enabled = true;
                if (PlayerPrefs.GetInt("Boost4") > 0)
                {
                    invisibleButton.GetComponent<Collider2D>().enabled = true;

                    invisibleButton.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                }
            }
        });
    }
    #endregion invisible

    #region Decress Speed

    public void ActiveSpeedDecressPower()
    {
        PlayerPrefs.SetInt("Boost3", PlayerPrefs.GetInt("Boost3",0)-1);
        slowmotionButton.GetComponent<Collider2D>().enabled = false;
        slowmotionButton.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        achivementScript.ShiftyAchievement();
        if (PlayerPrefs.GetInt("Boost3") < 1)
            slowmotionButton.DOMoveX(6, 0.5f);
        Debug.Log("Active Invisible Power ");
        // Captured before doubling. TimeCouter stops counting while isSlowMotionActivated is set,
        // so SpeedIncress cannot change smoothTime meanwhile and restoring this value drops no
        // speed step; unlike invisibility, smoothTime and the flag are restored even after a game
        // over.
        float speed = smoothTime;
        // Doubling smoothTime slows the damped rise; the old value is restored after 10 seconds,
        // and the button comes back only if the game has not ended.
        smoothTime *= 2;
        isSlowMotionActivated = true;
        txt_slowdown.gameObject.SetActive(true);
        txt_slowdown.color = Color.white;
        SoundManager.instance.Play_Sfx_With_Force(BoostActivitedSound);
        CallbackDelay.Instance.CallAndDelay(10, () =>
        {
            smoothTime = speed;
            isSlowMotionActivated = false;
            if (!isGameOver)
            {

                Debug.Log("Dactive slowmotion Power ");

                if (PlayerPrefs.GetInt("Boost3") > 0)
                {
                    slowmotionButton.GetComponent<Collider2D>().enabled = true;
                    slowmotionButton.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
                }
            }
        });
    }
    #endregion Decress Speed


    #endregion

    #region LevelUp

    public void LevelUpAnimationInvoker()
    {
        StartCoroutine(LevelUpAnimation());
    }

    // LevelUp
    IEnumerator LevelUpAnimation()
    {
        // Timeline: shown at once; slides to y 4.6 with confetti at 1 s; the first child shrinks
        // away at 2 s; the level text, read from "LevelProgressIndex", grows in at 2.3 s; the
        // panel leaves to y 7 at 3.8 s.
        LevelUpNotification.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        LevelUpNotification.DOMoveY(4.6f, 0.5f);
        ConfetiParticle.Play();
        yield return new WaitForSeconds(1.0f);
        LevelUpNotification.GetChild(0).DOScale(new Vector3(0, 0, 0), 0.5f);
        yield return new WaitForSeconds(0.3f);
        LevelUpNotification.GetChild(1).gameObject.SetActive(true);
        LevelUpNotification.GetChild(1).localScale = Vector3.zero;
        LevelUpNotification.GetChild(1).GetComponent<TextMesh>().text = "Level " +PlayerPrefs.GetInt("LevelProgressIndex");
        LevelUpNotification.GetChild(1).DOScale(new Vector3(0.07424f, 0.07424f, 0.07424f), 0.5f);
        yield return new WaitForSeconds(1.5f);
        LevelUpNotification.DOMoveY(7, 0.5f);
    }

    #endregion
    /// <summary>
    /// Each call moves the power-up slot 0.3 further left; it must run before StartGameAnimation
    /// slides the buttons in to affect them.
    /// </summary>
    public void SetForIpnonX()
    {
        posXforPowerUps -= 0.3f;
    }
    /// <summary>
    /// Keeps the particle's own z and takes only x and y from pos.
    /// </summary>
    public void PlayAchivementParticle(Vector3 pos)
    {
        pos.z = AchivementParticle.transform.position.z;
        AchivementParticle.transform.position = pos;
        AchivementParticle.Play();
    }

    /// <summary>
    /// Indexes 0 to 2 each open one of three profile pages; the message and the 50-bar reward
    /// follow for any index, including ones outside that range.
    /// </summary>
    public void ShareOnSocial(int index)
    {
        ShopScreenScript._instace.CustomAdsPop.SetActive(false);

        if (index == 0)
        {
            Application.OpenURL("https://twitter.com/examplestudio");
        }
        else if (index == 1)
        {
            Application.OpenURL("https://www.instagram.com/examplestudio/");

        }
        else if (index == 2)
        {
            Application.OpenURL("https://www.facebook.com/examplestudio");
        }
        AndroidMessage.Create("Smash Down", "Congrats! You have been awarded 50 Cereal Bar");
        ShopScreenScript._instace.IncressOrDecressBarAndSave(50);
    }
}
