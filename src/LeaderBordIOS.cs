/*
 * Wraps Game Center scores and achievements behind one persistent object. Start keeps the first
 * instance across scene loads and destroys later duplicates. Every Start calls init, whose
 * ListnersAdded guard lets only the first call initialize Game Center and attach the auth,
 * leaderboard-info and score-submitted handlers. OnAuthFinished keeps isAuthticate in step with
 * each auth result. The submit methods report a score to the board id held in a field, and the
 * achievement methods submit 100 percent progress, by index into Achivements or by id.
 */
using UnityEngine;
using Result = SA.Common.Models.Result;

public class LeaderBordIOS : MonoBehaviour
{
	public static bool isAuthticate;

	//-------------------------------------


	public string[] Achivements;

	public static LeaderBordIOS _instanse;

	void Start()
	{
		if(_instanse == null)
		{
			_instanse = this;
			DontDestroyOnLoad(this.gameObject);
		}else
		{
			Destroy(this.gameObject);
		}
		init();
	}
	private static bool ListnersAdded = false;
	/// <summary>
	/// These ids are inspector-editable fields; LeaderbordId and LeaderbordIdTotalPassedPlateform
	/// start equal, so both submit methods reach the same board unless one is changed.
	/// </summary>
	public string LeaderbordId = "leaderbord_totalxp";
	public string LeaderbordIdTotalPassedPlateform = "leaderbord_totalxp";
	public string HigestScore = "highestscore";
	public static void  init () {

		if (ListnersAdded) {
			return;
		}

		Debug.Log("LEaderBord Init ");
		GameCenterManager.Init();

		GameCenterManager.OnAuthFinished += OnAuthFinished;
		GameCenterManager.OnLeadrboardInfoLoaded += OnLeadrboardInfoLoaded;
		GameCenterManager.OnScoreSubmitted += OnScoreSubmitted;


		ListnersAdded=true;
	}

	private static void OnAuthFinished(Result res) {

		if(res.IsSucceeded) {
			isAuthticate=true;
		} else {
			isAuthticate=false;
		}


	}



	private static void OnLeadrboardInfoLoaded(GK_LeaderboardResult result) {
		if(result.IsSucceeded) {

			GK_Score score =  result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);
			ISN_Logger.Log ("double score representation: " + score.DecimalFloat_2 );
			ISN_Logger.Log ("long score representation: " + score.LongScore );

		}
	}

	private static void OnScoreSubmitted(GK_LeaderboardResult result) {
		if(result.IsSucceeded) {

			GK_Score score =  result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);

		}

	}

	void  Update()
	{
	}

	public void SubmitLeaderbordScore(int Score){
		GameCenterManager.ReportScore(Score,LeaderbordId,0);

	}
	public void SubmitLeaderbordScoreTotalPasedPlateform(int Score){
		GameCenterManager.ReportScore(Score,LeaderbordIdTotalPassedPlateform,0);
	}
	public void SubmitLeaderbordHigestScore(int Score){
		GameCenterManager.ReportScore(Score,HigestScore,0);
	}



	public void showAchievements()
	{
		GameCenterManager.ShowAchievements();
	}

	/// <summary>
	/// index must fall within Achivements as set in the inspector; otherwise the array access
	/// throws.
	/// </summary>
	public void UnlockAchivements(int index){
		GameCenterManager.SubmitAchievement(100f,Achivements[index]);
	}
	public void UnlockAchivements(string index){
		GameCenterManager.SubmitAchievement(100,index);
	}

	public void showLeaderBoard()
	{
		GameCenterManager.ShowLeaderboards();
	}

	public void ChallangeYourFriend(){
	}

}
