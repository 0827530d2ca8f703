/*
 * Shows or hides both loader objects together; LoaderInvoker and HideLoader undo each other.
 */
using UnityEngine;

public class LoaderScript : MonoBehaviour
{
    public GameObject Loader1;
    public GameObject Loader2;


	void Start ()
	{
		
	}


	void Update ()
	{	
	}
	public void LoaderInvoker ()
	{
		Loader1.SetActive (true);
		Loader2.SetActive (true);
	}


	public void HideLoader ()
	{
		Loader1.SetActive (false);
		Loader2.SetActive (false);
	}

}
