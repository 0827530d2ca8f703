/*
 * Plays a count-up of six reward totals on the startup table, then syncs the shop's text fields.
 * Anim pairs DataManagerScript's SetOfRewads and CurrentRewads by index 0 to 5. Each counter
 * starts at SetOfRewads minus CurrentRewads and adds a tenth of CurrentRewads per step, writing
 * through ShopScreenScript.ConvertValToSortForm. Afterwards the shop fields get CurrentRewads and
 * the table gets SetOfRewads, so the display ends on exact totals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TableDataUpdateAnimation : MonoBehaviour
{

	public ShopScreenScript shopscreenScript;
	/// <summary>
	/// Delay in seconds between count-up steps, so ten steps take about 1.5 s.
	/// </summary>
	float animation = 0.15f;


	// Use this for initialization
	void Start ()
	{
		
	}
	
	/// <summary>
	/// Each call starts its own coroutine.
	/// </summary>
	public void StartAnimation ()
	{
		StartCoroutine (Anim ());
	}

	IEnumerator Anim ()
	{
		// The subtraction is unsigned, so each SetOfRewads entry must be at least its
		// CurrentRewads entry for a sensible start value.
		ulong tempCoine = DataManagerScript._instace.SetOfRewads[0] - DataManagerScript._instace.CurrentRewads [0];
		ulong tempGoldbar = DataManagerScript._instace.SetOfRewads[1] - DataManagerScript._instace.CurrentRewads [1];
		ulong tempBorns = DataManagerScript._instace.SetOfRewads[2] - DataManagerScript._instace.CurrentRewads [2];
		ulong tempGem1 = DataManagerScript._instace.SetOfRewads[3] - DataManagerScript._instace.CurrentRewads [3];
		ulong tempGem2 = DataManagerScript._instace.SetOfRewads[4] - DataManagerScript._instace.CurrentRewads [4];
		ulong tempGem3 = DataManagerScript._instace.SetOfRewads[5] - DataManagerScript._instace.CurrentRewads [5];

		ulong coine = DataManagerScript._instace.CurrentRewads[0];
		ulong goldbar = DataManagerScript._instace.CurrentRewads[1];
		ulong borns = DataManagerScript._instace.CurrentRewads[2];
		ulong gem1 = DataManagerScript._instace.CurrentRewads[3];
		ulong gem2 = DataManagerScript._instace.CurrentRewads[4];
		ulong gem3 = DataManagerScript._instace.CurrentRewads[5];

		Debug.Log ("Current Coin : " +tempCoine + " Incremented Coin :" + coine / 10);

		// The float counter runs ten passes, 0.1 to 1.0. Example: SetOfRewads[0] = 1000 and
		// CurrentRewads[0] = 200 start at 800 and add 20 per step, reaching 1000. With 205 the
		// step is still 20, so the loop ends at 995.
		for (float i = 0.1f; i < 1.1f ; i+=0.1f) {
			 tempCoine += coine / 10;
			// Table children 8 to 13 each need a TextMesh; reward slot k is shown on child 8 + k.
			shopscreenScript.startUpScreenScript.Table.GetChild (8).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (tempCoine);

			tempGoldbar += goldbar / 10;
			shopscreenScript.startUpScreenScript.Table.GetChild (9).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (tempGoldbar);

			tempBorns += borns / 10;
			shopscreenScript.startUpScreenScript.Table.GetChild (10).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (tempBorns);

			tempGem1 += gem1 / 10;
			shopscreenScript.startUpScreenScript.Table.GetChild (11).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (tempGem1);

			tempGem2 += gem2 / 10;
			shopscreenScript.startUpScreenScript.Table.GetChild (12).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (tempGem2);

			tempGem3 += gem3 / 10;
			shopscreenScript.startUpScreenScript.Table.GetChild (13).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (tempGem3);

			yield return new WaitForSeconds (animation);	
		}
		// The shop counters jump straight to CurrentRewads, without animation, only after the
		// table count-up ends.
		shopscreenScript.txt_coins.text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.CurrentRewads [0]);
		shopscreenScript.txt_goldbars.text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.CurrentRewads [1]);
		shopscreenScript.txt_borns.text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.CurrentRewads [2]);
		shopscreenScript.txt_gems1.text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.CurrentRewads [3]);
		shopscreenScript.txt_gems2.text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.CurrentRewads [4]);
		shopscreenScript.txt_gems3.text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.CurrentRewads [5]);

		// The final exact totals cover the remainder lost by dividing by 10.
		shopscreenScript.startUpScreenScript.Table.GetChild (8).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.SetOfRewads[0]);
		shopscreenScript.startUpScreenScript.Table.GetChild (9).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.SetOfRewads[1]);
		shopscreenScript.startUpScreenScript.Table.GetChild (10).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.SetOfRewads[2]);
		shopscreenScript.startUpScreenScript.Table.GetChild (11).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.SetOfRewads[3]);
		shopscreenScript.startUpScreenScript.Table.GetChild (12).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.SetOfRewads[4]);
		shopscreenScript.startUpScreenScript.Table.GetChild (13).GetComponent<TextMesh> ().text = shopscreenScript.ConvertValToSortForm (DataManagerScript._instace.SetOfRewads[5]);
	}

}
