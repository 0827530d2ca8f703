/*
 * Drives the title screen. On Start it applies the saved sound and music icons and runs an intro
 * that slides the side buttons, table, play button and bottom buttons into place in staggered
 * steps. The play button accepts taps only at the end of the intro. Pressing play reverses this,
 * fading and sliding everything away before calling MainScript.StartGame. The table is shared with
 * the reward wheel and shop code, which move it along z and call BgSwipe and TableSetInFrountPos
 * here.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class StartUpScreenAnimation : MonoBehaviour
{

    public Transform playButton;
    public Transform dailyRewads;
    public Transform Stroe;
    public Transform Boost;
    public Transform Explosives;
    public Transform MusicButton;
    public Transform SoundButton;
    public Transform LeaderbordButton;
    public Transform AchivementButton;
    public Transform RemoveAdsButton;
    public Transform CoinPanel;
    public Transform Genie;
    public Transform posGenie;
    public Transform Bg;
    public Transform posLeftSideButtons;
    public Transform PosRightSideButtons;
    public Transform Table;
    public GameObject SecoundBlackBg;
    public GameObject FirstBg;
    public Sprite SoundOnSprite;
    public Sprite SoundOffSprite;
    public Sprite MusicOnSprite;
    public Sprite MusicOffSprite;
    /// <summary>
    /// World y targets read when the intro tweens start; IphoneX shifts them.
    /// </summary>
    public float posForTable;
    public float posForBottemButton;
    public ShopScreenScript shopScreenScript;
    /// <summary>
    /// When true, the intro skips refreshing the table numbers.
    /// </summary>
    public bool isInitTutorial;
    public SpinMachine SpinScript;

    void Start()
    {
        StartCoroutine(GameStartAnimation());
        // Only a stored value of off switches an icon; anything else leaves the sprite set in the
        // scene.
        if (PlayerPrefs.GetString("sound").Equals("off"))
        {
            SoundButton.GetComponent<SpriteRenderer>().sprite = SoundOffSprite;
        }
        if (PlayerPrefs.GetString("music").Equals("off"))
        {
            MusicButton.GetComponent<SpriteRenderer>().sprite = MusicOffSprite;
        }
    }
    public void GameStartAnimationInvoker()
    {
        StartCoroutine(GameStartAnimation());
    }
    /// <summary>
    /// Staggered intro: the left buttons slide at 0.05 s and the right buttons at 0.25 s. The table
    /// and play button move at 0.75 s, the bottom buttons from 1.05 s, and the play button becomes
    /// clickable about 1.75 s in.
    /// </summary>
    IEnumerator GameStartAnimation()
    {
        yield return new WaitForSeconds(0.05f);
        dailyRewads.DOMoveX(posLeftSideButtons.position.x, 0.5f);
        Stroe.DOMoveX(posLeftSideButtons.position.x, 0.5f);
        yield return new WaitForSeconds(0.2f);
        if (!isInitTutorial)
        {
            UpdateTableData();
        }
        Boost.DOMoveX(PosRightSideButtons.position.x, 0.5f);
        Explosives.DOMoveX(PosRightSideButtons.position.x, 0.5f);
        yield return new WaitForSeconds(0.5f);
        // Badges on the store, explosives and boost buttons appear only when the info screen is
        // not open.
        if (!MainScript._instance.infoScreen.activeSelf)
        {
            Stroe.GetChild(0).gameObject.SetActive(true);
            Explosives.GetChild(0).gameObject.SetActive(true);
            Boost.GetChild(0).gameObject.SetActive(true);
        }
        ShowTable(false);
        playButton.DOMoveY(-2.4f, 0.5f);
        yield return new WaitForSeconds(0.3f);
        playButton.DOScale(new Vector3(0.8f,0.8f,0.8f), 1f);
        // Yields the inner coroutine, so the next wait starts once its last button begins moving,
        // 0.2 s later.
        yield return StartCoroutine(DownButtonAnimaiton());
        yield return new WaitForSeconds(0.5f);
        // Input is enabled only after the entrance, so the play button cannot be pressed
        // mid-slide.
        playButton.GetComponent<ButtonXX>().enabled = true;
        playButton.GetComponent<Collider2D>().enabled = true;
        yield return new WaitForSeconds(5f);
        // About 6.75 s in, the daily reward hint shows for 5 s if the button is still active,
        // TradeAll returns more than 1 and the info screen is closed.
        if (dailyRewads.gameObject.activeSelf && DataManagerScript._instace.TradeAll() > 1&& !MainScript._instance.infoScreen.activeSelf)
        {
            dailyRewads.GetChild(2).gameObject.SetActive(true);
            yield return new WaitForSeconds(5f);
            dailyRewads.GetChild(2).gameObject.SetActive(false);
        }
       
    }

    public void TableSetInFrountPos()
    {
        Table.position = new Vector3(Table.position.x, Table.position.y, -10);
    }
    /// <summary>
    /// Child 7 of the table shows the saved serial bar count, and children 8 to 13 show
    /// SetOfRewads[0] to [5] in short form, so the table's child order must match.
    /// </summary>
    public void UpdateTableData()
    {
        Table.GetChild(7).GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("totalSerialBars");
        for (int i = 0; i < 6; i++)
        {
            Table.GetChild(i+8).GetComponent<TextMesh>().text = ShopScreenScript._instace.ConvertValToSortForm(DataManagerScript._instace.SetOfRewads[i]);
        }
    }
    /// <summary>
    /// Coming from game over, the table is first pushed to z -10; either way it slides to
    /// posForTable over 0.5 s.
    /// </summary>
    public void ShowTable(bool isComeFromGameoverScreen=false)
    {
        if (isComeFromGameoverScreen)
        {
            Table.position= new Vector3(Table.position.x, Table.position.y, -10);
        }
            Table.DOMoveY(posForTable, 0.5f);
    }
    public void HideTable()
    {

        Table.DOMoveY(7, 0.5f);
    }
    /// <summary>
    /// Each bottom button starts 0.05 s after the previous one and moves for 0.3 s.
    /// </summary>
    IEnumerator DownButtonAnimaiton()
    {
        MusicButton.DOMoveY(posForBottemButton, 0.3f);
        yield return new WaitForSeconds(0.05f);
        SoundButton.DOMoveY(posForBottemButton, 0.3f);
        yield return new WaitForSeconds(0.05f);
        RemoveAdsButton.DOMoveY(posForBottemButton, 0.3f);
        yield return new WaitForSeconds(0.05f);
        AchivementButton.DOMoveY(posForBottemButton, 0.3f);
        yield return new WaitForSeconds(0.05f);
        LeaderbordButton.DOMoveY(posForBottemButton, 0.3f);
    }
    IEnumerator PlayButtonAnimation()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(0.9f, 3));
            playButton.DOPunchScale(new Vector3(0.15f, 0.15f, 0), 0.5f, 10, 1);
            playButton.DOPunchRotation(new Vector3(0, 0, 45), 0.5f, 10, 1);
        }
    }
    /// <summary>
    /// Toggles through SoundManager first, then reads the saved value, so the icon shows the state
    /// after the toggle.
    /// </summary>
    public void Acrion_SoundButton()
    {
        SoundManager.instance.PlayButtonSound();
        SoundManager.instance.SoundOnOffMainMethod();
        if(PlayerPrefs.GetString("sound").Equals("off"))
        {
            SoundButton.GetComponent<SpriteRenderer>().sprite = SoundOffSprite;
        }
        else
        {
            SoundButton.GetComponent<SpriteRenderer>().sprite = SoundOnSprite;
        }
    }
    /// <summary>
    /// Same order as the sound button: toggle first, then match the icon to the saved music value.
    /// </summary>
    public void Acrion_MusicButton()
    {
        SoundManager.instance.PlayButtonSound();
        SoundManager.instance.MusicOnOffMainMethod();
        if (PlayerPrefs.GetString("music").Equals("off"))
        {
            MusicButton.GetComponent<SpriteRenderer>().sprite = MusicOffSprite;
        }
        else
        {
            MusicButton.GetComponent<SpriteRenderer>().sprite = MusicOnSprite;
        }
    }
    public void Acrion_RewadsButton()
    {
        SoundManager.instance.PlayButtonSound();
        BgSwipe(true);
        SpinScript.ShowSpinre();
    }
    public void Acrion_RemoveAdsButton()
    {
        SoundManager.instance.PlayButtonSound();
        AndroidPurchaseNimble.purchase("com.pelranix.smash.removeads");
    }
    public void Acrion_ShowLeaderbord()
    {
        SoundManager.instance.PlayButtonSound();
        LeaderBordForAndroid._instanse.ShowLeaderbord();
    }
    public void Acrion_ShowAchivement()
    {
        SoundManager.instance.PlayButtonSound();
        LeaderBordForAndroid._instanse.ShowAchivements();
    }
    /// <summary>
    /// The collider and scale effect are turned off first, so a second tap cannot start the exit
    /// twice.
    /// </summary>
    public void Acrion_PlayButton()
    {
        playButton.GetComponent<Collider2D>().enabled = false;
        playButton.GetComponent<ScaleinScaleout>().enabled = false;
        SoundManager.instance.PlayButtonSound();
        StartCoroutine(PlayButtonAfterClickAnimation());
    }
    /// <summary>
    /// Everything slides off screen over 0.5 s while the background fades over 0.7 s. The 0.7 s
    /// wait lets the longest fade finish before the objects are deactivated and the game starts.
    /// </summary>
    IEnumerator PlayButtonAfterClickAnimation()
    {
        dailyRewads.DOMoveX(-8, 0.5f);
        Stroe.DOMoveX(-8, 0.5f);
        MainScript._instance.infoScreen.SetActive(false);
        ShopScreenScript._instace.CoinsViewPanel.SetActive(false);
        Boost.DOMoveX(8, 0.5f);
        Explosives.DOMoveX(8, 0.5f);
        CoinPanel.DOMoveY(7, 0.5f);
        playButton.DOMoveY(-2.4f, 0.5f);
        MusicButton.DOMoveY(-7, 0.5f);
        RemoveAdsButton.DOMoveY(-7, 0.5f);
        SoundButton.DOMoveY(-7, 0.5f);
        LeaderbordButton.DOMoveY(-7, 0.5f);
        AchivementButton.DOMoveY(-7, 0.5f);
        playButton.GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
        Bg.GetComponent<SpriteRenderer>().DOFade(0, 0.7f);
        HideTable();
        yield return new WaitForSeconds(0.7f);
        playButton.gameObject.SetActive(false);
        ShopScreenScript._instace.startUpScreenScript.Table.gameObject.SetActive(true);
        CoinPanel.gameObject.SetActive(false);
        // Returned to y 4.5 while hidden, so it sits there the next time it is shown rather than
        // at the off-screen 7.
        CoinPanel.transform.position = new Vector3(CoinPanel.position.x, 4.5f, CoinPanel.position.z);
        MainScript._instance.StartGame();
        ShopScreenScript._instace.SpeedHader.SetActive(true);
        Boost.gameObject.SetActive(false);
        Explosives.gameObject.SetActive(false);
        dailyRewads.gameObject.SetActive(false);
        Stroe.gameObject.SetActive(false);
    }
    /// <summary>
    /// Exactly one of the two backgrounds is active after each call.
    /// </summary>
    public void BgSwipe(bool isStartSecoundBg)
    {
        if (isStartSecoundBg)
        {
            FirstBg.SetActive(false);
            SecoundBlackBg.SetActive(true);
        }
        else
        {
            FirstBg.SetActive(true);
            SecoundBlackBg.SetActive(false);
        }
    }

    /// <summary>
    /// Raises the table target by 0.5 and lowers the bottom button target by 0.75; only tweens
    /// started after this call use the new values. The shop elements are moved relative to where
    /// they are, 0.1 s later, so each extra call shifts them again.
    /// </summary>
    public void IphoneX()
    {
        Debug.Log("Call...");
        posForTable += 0.5f;
        posForBottemButton -= 0.75f;
        CallbackDelay.Instance.CallAndDelay(0.1f, () =>
        {
            shopScreenScript.BuyBarButton.transform.position += new Vector3(0, -0.35f, 0);
            shopScreenScript.CoinsViewPanel.transform.position += new Vector3(0, -0.35f, 0);
            shopScreenScript.SpeedHader.transform.position += new Vector3(0, 1.13f, 0);
        });
    }
    /// <summary>
    /// Sets each button's local position from its world x and y, with z -4.
    /// </summary>
    public void HideOtherButton()
    {
        Debug.Log("Hide Oterh Button");
        LeaderbordButton.localPosition = new Vector3(LeaderbordButton.position.x, LeaderbordButton.position.y, -4);
        RemoveAdsButton.localPosition = new Vector3(RemoveAdsButton.position.x, RemoveAdsButton.position.y, -4);
        AchivementButton.localPosition = new Vector3(AchivementButton.position.x, AchivementButton.position.y, -4);
        SoundButton.localPosition = new Vector3(SoundButton.position.x, SoundButton.position.y, -4);
        MusicButton.localPosition = new Vector3(MusicButton.position.x, MusicButton.position.y, -4);
        Stroe.localPosition = new Vector3(Stroe.position.x, Stroe.position.y, -4);
        dailyRewads.localPosition = new Vector3(dailyRewads.position.x, dailyRewads.position.y, -4);
    }
}
