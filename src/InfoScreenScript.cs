/*
 * Runs the first-launch tutorial: a three-page info popup that the player swipes through, followed
 * by a scripted tap on the genie button. Start shows it only when the InfoScreenDone preference is
 * absent and then records that preference, so it plays once per install. Update turns horizontal
 * swipes into Action_infoPrvButton and Action_infoNextButton, which start NextPrvAnimation.
 * indexOfMsg is shared by ToggleButtons, Decorations and txt_imfos, so each of them needs at least
 * three entries. NextStep2 ends the tutorial and hands control to the shop's genie action.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class InfoScreenScript : MonoBehaviour
{
	public GameObject StartupScreenBg;
	public GameObject infoBg;
	public GameObject InfoScreen;
	public GameObject otherbg;
	public GameObject Hand;

	public Transform GenieButton;



	public Transform posOfInfoScreenSet;
	public Transform pop;
	public Transform Decoration;
    public Transform PlayButton;
	public Transform pos2OfInfoScreenSet;

	public Transform HandPosStart;
	public Transform HandPosEnd;
	public Sprite spriteHandClick;
	public Sprite spriteNormalhand;

	public UnityEngine.UI.Image[] ToggleButtons;
	public Sprite ToggleActive ;
	public Sprite ToggleDeactive ;

    public GameObject[] Decorations ;
    Vector3 prvPos;

	int indexOfMsg;

	bool isMenuMovement = true;
	public bool isInput = true;

	// Use this for initialization
	void Start ()
	{
        
		// The key is written at the end of this block, so later launches skip the tutorial and
		// leave these objects as the scene sets them.
		if(!PlayerPrefs.HasKey("InfoScreenDone")){
			StartupScreenBg.SetActive (false);

            MainScript._instance.infoScreen.SetActive(true);
			infoBg.SetActive (true);
           
			// The genie button cannot be tapped during the tutorial, and this class never
			// re-enables its collider; the genie action is reached through NextStep2 instead.
			GenieButton.GetComponent<Collider2D> ().enabled = false;


			CallbackDelay.Instance.CallAndDelay (0.1f, () => {
				ShopScreenScript._instace.startUpScreenScript.Table.gameObject.SetActive(false);	
			});
			StartCoroutine (StartHandAnimation());

		    PlayerPrefs.SetString("InfoScreenDone","Yes");
		}
	}


	/// <summary>
	/// Loops with no exit: each pass snaps the hand to HandPosStart and tweens it to HandPosEnd's x
	/// over 2 seconds. The 2.2-second wait lets the tween finish before the next reset. Update only
	/// hides the Hand object, so the loop keeps running on the hidden object.
	/// </summary>
	IEnumerator StartHandAnimation(){
		Hand.SetActive (true);
		while(true){
			Hand.transform.position = HandPosStart.position;


			Hand.transform.DOMoveX (HandPosEnd.position.x, 2f);
			yield return new WaitForSeconds (2.2f);
		}

	}

	// Update is called once per frame
	void Update ()
	{

        // Swipes register only when both flags are true: isInput is cleared for the length of a
        // page transition, and isMenuMovement is cleared for good once NextStep2 begins.
        if (isInput)
        {
            if (isMenuMovement)
            {


                // With Unity's default touch-to-mouse simulation, a first tap also counts here and
                // hides the hand hint.
                if (Input.GetMouseButtonDown(0))
                {
                    Hand.SetActive(false);
                    prvPos = Input.mousePosition;
                }

                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        // deltaPosition is the movement since the last frame, in pixels, so a
                        // swipe counts only when one frame moves more than 50. A right swipe goes
                        // back and a left swipe goes forward. NextPrvAnimation clears isInput
                        // before its first yield, which stops later frames of the same swipe from
                        // turning more pages.
                        if (Input.GetTouch(0).deltaPosition.x > 50)
                        {
                            Action_infoPrvButton();
                        }
                        else
                        {
                            if (Input.GetTouch(0).deltaPosition.x < -50)
                            {
                                Action_infoNextButton();
                            }
                        }
                    }
                }
            }
        }
	}

	/// <summary>
	/// For next, this dims the current toggle, fades out the current page's decorations and
	/// advances indexOfMsg. It then slides every other text 5.172 units left while the new page's
	/// text tweens to x = 0; previous mirrors this with +5.172. After 0.1 s the new decorations
	/// fade in, and isInput returns after a further 0.5 s, matching the 0.5 s tweens.
	/// </summary>
	IEnumerator NextPrvAnimation (bool isNext)
	{
        isInput = false;
		
		if (isNext) {
			ToggleButtons [indexOfMsg].sprite = ToggleDeactive;

			// Each decoration child needs an Image and at least one child of its own, which is
			// switched off with it.
			for (int i = 0; i <  Decorations [indexOfMsg].transform.childCount; i++) {
                Decorations[indexOfMsg].transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().DOFade(0f, .5f);
				Decorations [indexOfMsg].transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			}
           
            // Bounds are enforced only by the callers: next runs when indexOfMsg < 2 and previous
            // when > 0, which keeps the index in 0..2.
            indexOfMsg++;
			ToggleButtons [indexOfMsg].sprite = ToggleActive;

			// Example, page 0 to page 1: text 1 moves to x = 0, while texts 0 and 2 shift 5.172
			// left from wherever they are, so the pages must be laid out 5.172 apart.
			for (int i = 0; i < txt_imfos.Length; i++) {
				if (i != indexOfMsg) {
					txt_imfos [i].DOMoveX (txt_imfos [i].position.x - 5.172f, 0.5f);
				}
				else{
					txt_imfos [i].DOMoveX ( 0f, 0.5f);
				}
			}
			
		} else {
			ToggleButtons [indexOfMsg].sprite = ToggleDeactive;

			for (int i = 0; i < Decorations [indexOfMsg].transform.childCount; i++) {
				Decorations [indexOfMsg].transform.GetChild (i).GetComponent<UnityEngine.UI.Image> ().DOFade (0f, .5f);
				Decorations [indexOfMsg].transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			}
		
        indexOfMsg--;

			ToggleButtons [indexOfMsg].sprite = ToggleActive;
			for (int i = 0; i < txt_imfos.Length; i++) {
				if (i != indexOfMsg) {
					txt_imfos [i].DOMoveX (txt_imfos [i].position.x + 5.172f, 0.5f);
				}
				else{
					txt_imfos [i].DOMoveX (0f, 0.5f);
				}
			}
		}

		// NextButton appears only on the last page, index 2. It is hidden right away on leaving
		// that page and shown only after the fade-in on arriving.
		if (indexOfMsg != 2) {
			NextButton.SetActive (false);
		}

        yield return new WaitForSeconds (0.1f);

		for (int i = 0; i <  Decorations [indexOfMsg].transform.childCount; i++) {
			Decorations [indexOfMsg].transform.GetChild (i).GetComponent<UnityEngine.UI.Image> ().DOFade (1f, 0.4f);
			Decorations [indexOfMsg].transform.GetChild (i).GetChild (0).gameObject.SetActive (true);
		}
        yield return new WaitForSeconds(0.5f);

        if (indexOfMsg == 2)
        {
            NextButton.SetActive(true);
        }
        isInput = true;
	}

	public Transform[] txt_imfos;
	public GameObject NextButton;
	/// <summary>
	/// Shared by the swipe handler in Update; the &lt; 2 check stops paging at the third page.
	/// </summary>
	public void Action_infoNextButton ()
	{
		if (indexOfMsg < 2) {
			StartCoroutine (NextPrvAnimation (true));
		}
	}

	public void Action_infoPrvButton ()
	{
		
		if (indexOfMsg > 0) {
			StartCoroutine (NextPrvAnimation (false));
		}
	}


	public void Action_NextStepButton() 
	{
		SoundManager.instance.PlayButtonSound ();
		StartCoroutine (NextStep2());
	}

	/// <summary>
	/// Exit sequence: swiping is turned off for good, and the popup and decoration slide to
	/// posOfInfoScreenSet's height. The genie button moves to z = -51 and fakes a tap with the
	/// click-hand sprite and a 0.05 scale bump lasting 0.5 s. The tutorial pieces are then hidden,
	/// z goes back to -5, and ShopScreenScript.Action_ClickOnGenie is called. The run takes about
	/// 1.7 seconds of waits.
	/// </summary>
	IEnumerator NextStep2(){
		isMenuMovement = false;

		NextButton.SetActive (false);
		pop.DOMoveY (posOfInfoScreenSet.position.y, 0.5f);
		Decoration.DOMoveY (posOfInfoScreenSet.position.y, 0.5f);

		yield return new WaitForSeconds (0.5f);

		GenieButton.transform.position = new Vector3 (GenieButton.position.x, GenieButton.position.y, -51f);
		yield return new WaitForSeconds (0.2f);


		yield return new WaitForSeconds (0.3f);



	
		GenieButton.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = spriteHandClick;

		// The matching -= below returns the scale to where it started.
		GenieButton.transform.localScale += new Vector3 (0.05f, 0.05f, 0);

		yield return new WaitForSeconds (0.5f);

		GenieButton.transform.GetChild (1).GetComponent<SpriteRenderer> ().sprite = spriteNormalhand;
		GenieButton.transform.localScale -= new Vector3 (0.05f, 0.05f, 0);

		yield return new WaitForSeconds (0.2f);


		GenieButton.transform.GetChild (1).gameObject.SetActive (false);


		infoBg.SetActive (false);


		pop.gameObject.SetActive (false);
		Decoration.gameObject.SetActive (false);
		ToggleButtons [0].transform.parent.gameObject.SetActive (false);


		GenieButton.transform.position = new Vector3 (GenieButton.position.x, GenieButton.position.y, -5f);

		ShopScreenScript._instace.Action_ClickOnGenie ();

	}

	/// <summary>
	/// Brings the popup back at pos2OfInfoScreenSet with a 0.1-second move and replaces the third
	/// page's text, so txt_imfos[2] needs a UI Text component. isMenuMovement stays false after
	/// NextStep2, so swiping remains off.
	/// </summary>
	public void ReopenInfoPop(){
		pop.gameObject.SetActive (true);
		StartupScreenBg.SetActive (true);
        
	    pop.DOMoveY (pos2OfInfoScreenSet.position.y, 0.1f);

        txt_imfos[2].GetComponent<UnityEngine.UI.Text>().text =
            "Use the options to the right to spend your bars, or get straight into the game with the play button below!";

		ShopScreenScript._instace.startUpScreenScript.HideOtherButton ();
	}
}
