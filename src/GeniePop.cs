using UnityEngine;
using System.Collections;

/// <summary>
/// Shows Pop five seconds after enabling, only if the genie screen is open, then hides it five
/// seconds later.
/// </summary>
public class GeniePop : MonoBehaviour
{
    public GameObject Pop;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	IEnumerator ShowPop ()
	{
		yield return new WaitForSeconds (5f);
		if (ShopScreenScript._instace.GenieScreen.activeSelf) {
			Pop.SetActive (true);
		}

		yield return new WaitForSeconds (5f);
		Pop.SetActive (false);
	}

	void OnEnable ()
	{
		// Re-enabling restarts the timer instead of running two overlapping timers.
		StopAllCoroutines ();
		StartCoroutine (ShowPop ());
	}
}
