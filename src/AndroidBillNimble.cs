/*
 * Starts Android purchase setup by calling AndroidPurchaseNimble.init from Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class AndroidBillNimble : MonoBehaviour
{

	private void Start ()
	{
		init ();
	}

	public void init ()
	{
		AndroidPurchaseNimble.init ();
	}
}
