/*
 * On start, adds a GoSheets component and asks it for one cell of the configured sheet, then logs
 * the returned text if it is not empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScriptReadData : MonoBehaviour {

	public string url = "https://docs.google.com/spreadsheets/d/e/YOUR_PUBLISHED_SHEET_ID/pub?gid=1542268270&single=true&output=tsv";

	void Start () {
		GoSheets goSheets = gameObject.AddComponent<GoSheets>();
		goSheets.GetCell(url, 1, 1, OnRead);
	}

	void OnRead(string link, int r, int c, string data) {
		if(data != string.Empty) {
			Debug.Log(data);
		}
	}
}
