/*
 * Animates a shine across the coin material by stepping _ShineLocation from 0 to 0.9 in steps of
 * 0.1 every 0.08 seconds, repeating while enabled.
 */
using UnityEngine;
using System.Collections;

public class CoinSineyEffact : MonoBehaviour
{
	public Material coinMat;


	IEnumerator ShineLoop ()
	{
		while (true) {
			for (int i = 0; i < 10; i++) {
				coinMat.SetFloat ("_ShineLocation", i * 0.1f);
				yield return new WaitForSeconds (0.08f);
			}
		}
	}

void OnEnable(){
	StartCoroutine (ShineLoop ());
}

void OnDisable(){
	StopAllCoroutines ();
}
}
