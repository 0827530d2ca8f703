/*
 * Runs a reward wheel: ShowSpinre slides it in, and a tap or horizontal swipe calls StartSpin. A
 * coroutine then ramps down the per-frame rotation, and Update starts the final slowdown once the
 * wheel enters the window chosen in Start. StopSpiner maps the rounded angle to a reward index,
 * and GiftAnimation lights the segments and opens the win or try-again pop. OkButtonofPop or
 * Action_CloseSpiner then end the round through ResetAll. The flags isSpinShow, isSpinStart and
 * isSpinerStop gate each stage, while indexofGift, tempString and RewadMultiplayer carry the
 * result from the pop to the payout.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Angle range in degrees, compared against the wheel's z Euler angle, which Unity reports between
/// 0 and 360.
/// </summary>
[System.Serializable]
public class SpinerRotation
{
    public float min;
    public float max;
}
public class SpinMachine : MonoBehaviour
{
    public Transform Spin;
    /// <summary>
    /// Degrees added to the wheel's z angle every frame in Update; 0 keeps it still, and the exact
    /// value 3 is the signal that the stop window may be checked.
    /// </summary>
    public float SppedOfSpiner;
    /// <summary>
    /// isSpinerStop lets the stop sequence trigger once per spin, isSpinStart blocks a second
    /// StartSpin, and isSpinShow is true while the wheel is on screen and is required by StartSpin.
    /// </summary>
    bool isSpinerStop;
    bool isSpinStart;
    bool isSpinShow;
    /// <summary>
    /// Per target index, the angle window in which the final slowdown begins; Start picks which
    /// entry is used.
    /// </summary>
    public List<SpinerRotation> spinerRotartion;
    /// <summary>
    /// Ranges checked in order against the rounded final angle; the first match gives the reward
    /// index used for Spin children, WinItemParent children and GiveTheRewads cases, and no match
    /// means try again.
    /// </summary>
    public List<SpinerRotation> RewadRotationCriteArea;
    public TextMesh TapToStartButton;
    /// <summary>
    /// Assigned only in Start, so every spin until the component starts again aims at the same
    /// window.
    /// </summary>
    int SpinerIndexToStop;
    public GameObject btnClose;
    public GameObject Hand;
    public GameObject startPosOfHand;
    public GameObject EndPosOfHand;
    public StartUpScreenAnimation StartupScreenScript;
    public AudioClip SpinWeelSound;
    /// <summary>
    /// Pointer position at the last press, used by Update to measure a swipe.
    /// </summary>
    Vector3 posOnDown;
    public ParticleSystem CoinParticle;
    public ParticleSystem ConfetiParticle;
    public Transform WinItemParent;
    /// <summary>
    /// Original numeric label of the won item, saved before the short form replaces it; Give2xRewad
    /// doubles it and ResetAll writes it back.
    /// </summary>
    string tempString;
    public GameObject WinPop,tryAgainPop;
    /// <summary>
    /// RewadMultiplayer starts at 1 and becomes 2 only after Give2xRewad; ResetAll sets it back to
    /// 1, so a later spin pays double only after its own ad.
    /// </summary>
    int indexofGift, RewadMultiplayer = 1;
    /// <summary>
    /// Local position of the collect button, captured so ResetAll can undo
    /// ShowCollectButtonOnCenter.
    /// </summary>
    Vector3 posOfCollectButton;
    /// <summary>
    /// Handle of the running hand loop, so ShowHand can stop it before starting another.
    /// </summary>
    Coroutine handAnimation;
    private void Start()
    {
        posOfCollectButton = WinPop.transform.GetChild(0).GetChild(0).localPosition;
        int totalSpin = 0;
        // On the first run TotalSpins is created as 0 and SpinerIndexToStop keeps its default 0.
        if (PlayerPrefs.HasKey("TotalSpins"))
        {
            totalSpin = PlayerPrefs.GetInt("TotalSpins");
            // The first 20 spins aim at index 0. Later, each branch needs the spin count past its
            // threshold, a 1-in-10 roll (Random.Range(0, 10) returns 0 to 9) and the matching
            // RareCase stage, then advances the stage. Example: with 30 spins and RareCase 0, a
            // roll of 5 aims at index 1 and stores RareCase 1; any other roll falls through toward
            // the else.
            if (totalSpin < 20)
            {
                SpinerIndexToStop = 0;
            }
            else if (totalSpin > 19 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase", 0) == 0)
            {
                SpinerIndexToStop = 1;               
                PlayerPrefs.SetInt("RareCase", 1);
            }
            else if (totalSpin > 49 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 1)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 2);
            }
            else if (totalSpin > 89 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 2)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 3);
            }
            else if (totalSpin > 109 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 3)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 4);
            }
            else if (totalSpin > 109 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 4)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 5);
            }
            else if (totalSpin > 139 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 5)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 6);
            }
            else if (totalSpin > 199 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 6)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 7);
            }
            else if (totalSpin > 229 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("RareCase") == 7)
            {
                SpinerIndexToStop = 1;
                PlayerPrefs.SetInt("RareCase", 8);
            }
            else if (totalSpin > 250 && Random.Range(0, 10) == 5 && PlayerPrefs.GetInt("UltraRareCase", 0) == 0)
            {
                SpinerIndexToStop = 2;
                PlayerPrefs.SetInt("UltraRareCase", 1);
            }
            else
            { 
                SpinerIndexToStop = 0; 
            }            
        }
        else
        {
            PlayerPrefs.SetInt("TotalSpins", 0);
        }
        // Keeps the wheel still until StartSpin runs the speed ramp.
        SppedOfSpiner = 0;
    }
    public void ShowHand()
    {
        Hand.SetActive(true);
        if (handAnimation != null) StopCoroutine(handAnimation);
        handAnimation = StartCoroutine(HandAnimation());
    }
    /// <summary>
    /// Loops until ShowHand stops it to start it again, so one loop at most moves the hand.
    /// </summary>
    IEnumerator HandAnimation()
    {
        while (true)
        {
            // Each two-second tween matches the following wait, so the hand reaches one end before
            // heading back.
            Hand.transform.DOMoveX(EndPosOfHand.transform.position.x, 2f);
            yield return new WaitForSeconds(2);
            Hand.transform.DOMoveX(startPosOfHand.transform.position.x, 2f);
            yield return new WaitForSeconds(2);


        }
    }
    public void StartSpin()
    {
        // Runs only while the wheel is shown and not yet spinning, so repeated swipe frames and
        // taps start a single spin.
        if (!isSpinStart && isSpinShow)
        {
            Hand.SetActive(false);
            isSpinStart = true;
            btnClose.SetActive(false);
            SoundManager.instance.loopableAudipSource.clip = SpinWeelSound;
            SoundManager.instance.Play_Loop_Audio();            
            // Counts every started spin; Start reads this total the next time it picks a target.
            PlayerPrefs.SetInt("TotalSpins", PlayerPrefs.GetInt("TotalSpins") + 1);
            TapToStartButton.gameObject.SetActive(false);
            StartCoroutine(SppedDecress());
            
        }
    }
    public void ShowSpinre()
    {
        // Ignored while already shown; ResetAll clears the flag when the wheel closes.
        if (!isSpinShow)
        {
            // Moves the table to z -4 while the wheel is open; the closing paths set other z
            // values later.
            ShopScreenScript._instace.startUpScreenScript.Table.position = new Vector3(ShopScreenScript._instace.startUpScreenScript.Table.position.x,
                ShopScreenScript._instace.startUpScreenScript.Table.position.y, -4);
            StartupScreenScript.BgSwipe(true);
            isSpinShow = true;
            Spin.parent.DOMoveY(1.5f,0.5f);
            TapToStartButton.transform.DOScale(new Vector3(0.075f, 0.075f, 0.075f), 0.5f);
            // The 0.5 s delay matches the slide-in tween, so the close button and hand appear once
            // the wheel is in place.
            CallbackDelay.Instance.CallAndDelay(0.5f, () => {
                btnClose.SetActive(true);
                ShowHand();
            });
        }
    }
    private void Update()
    {      
        
        // A press records the start point; while held, more than 120 pixels of horizontal drift
        // counts as a swipe and calls StartSpin, whose own guard ignores later frames.
        if (Input.GetMouseButtonDown(0))
        {
            posOnDown = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            if (Mathf.Abs((Input.mousePosition - posOnDown).x) > 120)
            {
                StartSpin();
            }
        }
        // Rotation is added per frame, not per second, so the distance covered in a given time
        // follows the frame rate.
        Spin.eulerAngles = Spin.eulerAngles + new Vector3(0, 0, SppedOfSpiner);
        // Only SppedDecress sets 3, after the ramp. Inside the chosen window, which excludes its
        // edges, the speed drops to 2.5, ending this check, and StopSpiner runs 0.15 to 0.8 s
        // later. At 60 frames per second that is 9 to 48 frames, or 22.5 to 120 degrees past the
        // entry point.
        if (SppedOfSpiner == 3)
        {           
            if (Spin.eulerAngles.z > spinerRotartion[SpinerIndexToStop].min)
            {
                if (Spin.eulerAngles.z < spinerRotartion[SpinerIndexToStop].max)
                {
                    if (!isSpinerStop)
                    {
                        // Halves the loop volume for the coasting phase; StopSpiner stops the
                        // clip.
                        SoundManager.instance.loopableAudipSource.volume = SoundManager.instance.loopableSoundVol / 2;
                        SppedOfSpiner = 2.5f;
                        float tempstopVal = Random.Range(0.15f, 0.8f);
                        Debug.Log("Stop Val : "+ tempstopVal);
                        Invoke("StopSpiner",tempstopVal);
                    }
                    // Stays true until ResetAll, so no second StopSpiner is scheduled for this
                    // spin.
                    isSpinerStop = true; 
                }                
            }            
        }
    }
    /// <summary>
    /// Starts at 10 degrees per frame and drops by 1 six times, every 0.25 to 0.4 s, reaching 4
    /// after 1.5 to 2.4 s. It then holds 4 for 0.1 to 3 s before switching to 3, which arms the
    /// stop check in Update.
    /// </summary>
    IEnumerator SppedDecress()
    {        
        SppedOfSpiner = 10;
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(Random.Range(0.25f, 0.4f));
            
            SppedOfSpiner -= 1;
        }
        yield return new WaitForSeconds(Random.Range(0.1f, 3f));
        SppedOfSpiner = 3;

    }
    /// <summary>
    /// Stops the wheel, rounds its angle to whole degrees (123.6 becomes 124) and takes the first
    /// RewadRotationCriteArea range that contains it, edges included; the index stays -1 when none
    /// does.
    /// </summary>
    void StopSpiner()
    {

        this.SppedOfSpiner = 0;
        float rote = Mathf.Round(Spin.eulerAngles.z);
        SoundManager.instance.loopableAudipSource.Stop();
        Debug.Log("Rotation : "+ rote);
        int rewadIndex = -1;
        for (int i = 0; i < RewadRotationCriteArea.Count; i++)
        {
            if(rote>= RewadRotationCriteArea[i].min && rote <= RewadRotationCriteArea[i].max)
            {
                Debug.Log("Rewads : " + i);
                rewadIndex = i;
                break;
            }
        }       
        StartCoroutine(GiftAnimation(rewadIndex));
    }
    /// <summary>
    /// Lights one segment every 0.1 s, starting at the won index and wrapping around: with index 3
    /// and 8 children it visits 3 to 7, then 0 to 2. Each segment swaps its first child off and its
    /// second child on, which ResetAll reverses.
    /// </summary>
    IEnumerator GiftAnimation(int index)
    {

        if (index != -1)
        {
            for (int i = index; i < Spin.childCount; i++)
            {
                Spin.GetChild(i).GetChild(0).gameObject.SetActive(false);
                Spin.GetChild(i).GetChild(1).gameObject.SetActive(true);
                yield return new WaitForSeconds(0.1f);
            }
            for (int i = 0; i < index; i++)
            {
                Spin.GetChild(i).GetChild(0).gameObject.SetActive(false);
                Spin.GetChild(i).GetChild(1).gameObject.SetActive(true);
                yield return new WaitForSeconds(0.1f);
            }
            CoinParticle.Play();
            // Stored for the pop buttons, which run after this coroutine has finished.
            indexofGift = index;
            SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.CoinSoundOnRewadScreen);
            WinItemParent.GetChild(index).gameObject.SetActive(true);
            CallbackDelay.Instance.CallAndDelay(1.2f, () => {
                // After 1.2 s, only the centered collect button is offered if no rewarded ad is
                // ready from either source, ads were removed, or the index is 5 or above;
                // otherwise the doubling button stays.
                if (!(UnityEngine.Advertisements.Advertisement.IsReady("rewardedVideo") || AdManagerScript._instace.rewardBasedVideo.IsLoaded()) ||
                    PlayerPrefs.HasKey("RemoveAds") || index >= 5)
            {
                ShowCollectButtonOnCenter();                 
                }
                // The label must hold a plain unsigned integer for ulong.Parse. The raw text is
                // kept in tempString before the short form replaces it, because Give2xRewad and
                // ResetAll need the number.
                tempString = WinItemParent.GetChild(indexofGift).GetChild(0).GetComponent<TextMesh>().text;
                WinItemParent.GetChild(indexofGift).GetChild(0).GetComponent<TextMesh>().text = string.Empty + ShopScreenScript._instace.ConvertValToSortForm(ulong.Parse(WinItemParent.GetChild(indexofGift).GetChild(0).GetComponent<TextMesh>().text));

                WinPop.SetActive(true);
            });          
        }
        else
        {
            Debug.Log("Try Again!!!");
            CallbackDelay.Instance.CallAndDelay(0.5f, () => {
                tryAgainPop.SetActive(true);
            });
        }
        yield return new WaitForSeconds(0.1f);
    }
    public void ShowCollectButtonOnCenter()
    {
        // Moves the collect button to world x 0, keeping its y and z, and hides the second button;
        // ResetAll restores both.
        WinPop.transform.GetChild(0).GetChild(0).position = new Vector3(0, WinPop.transform.GetChild(0).GetChild(0).position.y, WinPop.transform.GetChild(0).GetChild(0).position.z);
        WinPop.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);

    }
    /// <summary>
    /// Needs tempString from GiftAnimation's delayed callback and shows the doubled amount, e.g.
    /// 500000 becomes the short form of 1000000; GiveTheRewads applies the same factor to the
    /// payout.
    /// </summary>
    public void Give2xRewad()
    {
        RewadMultiplayer = 2;
        WinItemParent.GetChild(indexofGift).DOPunchScale(Vector3.one, 0.5f, 10, 1);
        WinItemParent.GetChild(indexofGift).GetChild(0).GetComponent<TextMesh>().text = string.Empty + ShopScreenScript._instace.ConvertValToSortForm(ulong.Parse(tempString)*2);        
        ShowCollectButtonOnCenter();
    }
    /// <summary>
    /// Maps a reward index to a payout scaled by RewadMultiplayer. Bars go through
    /// IncressOrDecressBarAndSave; other rewards are added to a SetOfRewads slot and saved with
    /// SetRewadsToPlayerprabs. Index 9 and any index without a case grant nothing, but the coin
    /// view still refreshes.
    /// </summary>
    void GiveTheRewads(int index)
    {
        switch (index)
        {           
            case 0:
                Debug.Log("1 Bar.");
                ShopScreenScript._instace.IncressOrDecressBarAndSave(1*RewadMultiplayer);               
                break;
            // With RewadMultiplayer 2 this case grants 10 bars.
            case 1:
                Debug.Log("5 Bar.");
                ShopScreenScript._instace.IncressOrDecressBarAndSave(5*RewadMultiplayer);               
                break;
            case 2:
                Debug.Log("5 Bar.");
                DataManagerScript._instace.SetOfRewads[0]+= (ulong)5000000 *(ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
            case 3:
                Debug.Log("5 Bar.");
                DataManagerScript._instace.SetOfRewads[2] += (ulong)500000000 * (ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
            case 4:
                Debug.Log("5 Bar.");
                DataManagerScript._instace.SetOfRewads[5] += (ulong)10 * (ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
            case 5:
                Debug.Log("5 Bar.");
                ShopScreenScript._instace.IncressOrDecressBarAndSave(30 * RewadMultiplayer);
                break;
            case 6:
                Debug.Log("5 Bar.");
                ShopScreenScript._instace.IncressOrDecressBarAndSave(50 * RewadMultiplayer);
                break;
            case 7:
                Debug.Log("5 Bar.");
                DataManagerScript._instace.SetOfRewads[3] += (ulong)500000 * (ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
            case 8:
                Debug.Log("5 Bar.");
                // The ulong casts keep the arithmetic out of int: 5000000000 × 2 = 10000000000,
                // far past the int limit.
                DataManagerScript._instace.SetOfRewads[2] += (ulong)5000000000 * (ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
            case 9:
                Debug.Log("Charecter Unlock");
                    break;
            case 10:
                Debug.Log("100 Bar.");
                ShopScreenScript._instace.IncressOrDecressBarAndSave(100 * RewadMultiplayer);
                break;
            case 11:
                Debug.Log("Charecter Unlock");
                ShopScreenScript._instace.IncressOrDecressBarAndSave(500 * RewadMultiplayer);
                break;
            case 12:
                DataManagerScript._instace.SetOfRewads[5] += (ulong)100 * (ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
            case 13:
                DataManagerScript._instace.SetOfRewads[4] += (ulong)3000 * (ulong)RewadMultiplayer;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                break;
        }
        ShopScreenScript._instace.UpdateCoinsView();
        
    }
    public void OkButtonofPop()
    {
        SoundManager.instance.PlayButtonSound();
        SoundManager.instance.Play_Sfx_With_Force(MainScript._instance.SpinCollectChereSound);        
        ConfetiParticle.Play();
        WinPop.SetActive(false);
        tryAgainPop.SetActive(false);
        // Uses indexofGift, which is set only on a win; the try-again pop closes through
        // Action_CloseSpiner instead.
        GiveTheRewads(indexofGift);
        DataManagerScript._instace.UpdateDataScreen();
        // The 2 s wait lets the confetti play before the table returns to z -5.75, the wheel
        // slides up to y 10 and ResetAll runs.
        CallbackDelay.Instance.CallAndDelay(2f, () =>
        {
            ShopScreenScript._instace.startUpScreenScript.Table.position = new Vector3(ShopScreenScript._instace.startUpScreenScript.Table.position.x,
              ShopScreenScript._instace.startUpScreenScript.Table.position.y, -5.75f);
            Spin.parent.DOMoveY(10, 0.5f);
            ResetAll();
        });       
    }
    public void ClickOn2x()
    {
        SoundManager.instance.PlayButtonSound();
        // Sets the tag on the ad manager first, then requests the rewarded ad; nothing here grants
        // the doubling itself.
        AdManagerScript._instace.rewadAdsCallPlase = "2xRewadSpine";
        AdManagerScript._instace.ShowRewadAds();
    }
   
    /// <summary>
    /// Restores every segment and win item to the hidden state, puts the win pop's buttons back and
    /// clears the flags so ShowSpinre and StartSpin work again.
    /// </summary>
    void ResetAll()
    {
        for (int i = 0; i < Spin.childCount; i++)
        {
            Spin.GetChild(i).GetChild(0).gameObject.SetActive(true);
            Spin.GetChild(i).GetChild(1).gameObject.SetActive(false);
        }
        for (int i = 0; i < WinItemParent.childCount; i++)
        {
            WinItemParent.GetChild(i).gameObject.SetActive(false);
        }        
        StartupScreenScript.BgSwipe(false);
        StartupScreenScript.TableSetInFrountPos();
        // Zero scale lets ShowSpinre's scale tween grow the label from nothing next time.
        TapToStartButton.transform.localScale = Vector3.zero;        
        TapToStartButton.gameObject.SetActive(true);
        // tempString is null until the first win; after that, this writes the raw number back over
        // the short form on the last won item.
        if (tempString != null)
            WinItemParent.GetChild(indexofGift).GetChild(0).GetComponent<TextMesh>().text = tempString;
        WinPop.transform.GetChild(0).GetChild(0).localPosition = posOfCollectButton;
        WinPop.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        isSpinerStop = false;
        isSpinStart = false;
        isSpinShow = false;
        RewadMultiplayer = 1;
    }
    /// <summary>
    /// Closes without granting anything; ResetAll waits 0.3 s, the length of the slide-out tween.
    /// </summary>
    public void Action_CloseSpiner()
    {
            Hand.SetActive(false);
            btnClose.SetActive(false);
            SoundManager.instance.PlayButtonSound();
            WinPop.SetActive(false);
            tryAgainPop.SetActive(false);
            Spin.parent.DOMoveY(10, 0.3f);
       CallbackDelay.Instance.CallAndDelay(0.3f, () =>
       {
           ResetAll();
       });
    }
}
