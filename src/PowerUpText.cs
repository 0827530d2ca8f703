/*
 * While enabled, counts down on a UI Text, showing TextStart followed by the remaining seconds,
 * then deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class PowerUpText : MonoBehaviour
{

	public int AnimationTime;
	public string TextStart;
	UnityEngine.UI.Text txt_lable;
	public Color defaultcolor;

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
		txt_lable = GetComponent<UnityEngine.UI.Text> ();
		StartCoroutine (Animation ());
	}

	void OnDisable ()
	{
		// Resets the red applied near the end so the next countdown starts in the default colour.
		txt_lable.color = defaultcolor;
		StopAllCoroutines ();
	}

	IEnumerator Animation ()
	{
		for (int i = AnimationTime; i > 0; i--) {
			txt_lable.text = TextStart + i;
			yield return new WaitForSeconds (1f);

			// The check runs after the wait, so with AnimationTime 5 the values 5, 4 and 3 show in
			// the default colour and 2 and 1 show red.
			if (i < 4) {
				txt_lable.color = Color.red;
			}

		}
		gameObject.SetActive (false);
	}

}
