using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds product prices keyed by string; the dictionary is not created here.
/// </summary>
public class InappPurchasePriceData : MonoBehaviour

{

	public Dictionary <string, string> ProductPrice;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
