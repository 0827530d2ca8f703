using UnityEngine;
using System.Collections;
using DG.Tweening;


/// <summary>
/// Five-second revive countdown that pulses the object and then calls ViewCollectionScreen(false).
/// </summary>
public class ReviveScript : MonoBehaviour
{
	public TextMesh txt_coutDown;
	/// <summary>
	/// count is set back to 5 on each enable, so every countdown runs from five.
	/// </summary>
	int count = 5;

	// Use this for initialization
	void Start ()
	{
		
	}
	

	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnEnable(){
		count = 5;
		StartCoroutine (ReviveAnimation ());
	}

	void OnDisable(){
		StopAllCoroutines ();
	}
	IEnumerator ReviveAnimation(){
		for (int i = 0; i < 5; i++) {
			txt_coutDown.text = string.Empty +count;
			// Each second shrinks by 0.1 for half a second and grows back for the other half.
			transform.DOScale (transform.localScale -  new Vector3(0.1f, 0.1f, 0.1f), 0.5f);
			yield return new WaitForSeconds (0.5f);
			transform.DOScale (transform.localScale + new Vector3(0.1f, 0.1f, 0.1f), 0.5f);
			yield return new WaitForSeconds (0.5f);
			count--;
		}
		txt_coutDown.text = "0";
		yield return new WaitForSeconds (0.1f);
		ShopScreenScript._instace.ViewCollectionScreen (false);
	}
}
