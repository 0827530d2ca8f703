using UnityEngine;

public class LeaderBordForAndroid : MonoBehaviour
{
		//Google Play Service Varaiables
		#region CONSTS
		private const string LEADERBOARD_NAME = "HighScore";
		private const string PIE_GIFT_ID = "Pie";
	public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
		private const string INCREMENTAL_ACHIEVEMENT_ID = "YOUR_INCREMENTAL_ACHIEVEMENT_ID";
		#endregion

	public static bool isAuthticate;

	//-------------------------------------


	public string[] Achivements;

	public static LeaderBordForAndroid _instanse;

	private static bool ScoresLoaded;
	private static GPLeaderBoard loadedLeaderBoard;


	void Start()
	{
		// Only the first instance survives scene loads. Duplicates are destroyed but still call
		// init, which the ListnersAdded guard makes a no-op.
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
	// Here this function is responsible to get authnticated and initialize all the  Leaderboards
	public static void  init () {

		if (ListnersAdded) {
			return;
		}
		Debug.Log("add");
		Debug.Log("LEaderBord Init ");
		// The flag is set before Connect, so a failed connect is not retried through init.
		// ConncetButtonPress is the retry path.
		ListnersAdded=true;
		// Adding Leaderboard Listners and other Listners.
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
		// Connecting and authenticating by Promting the user to Authenticate ( if he is not !)
		GooglePlayConnection.Instance.Connect();

	}


	private static void  ActionConnectionResultReceived (GooglePlayConnectionResult result) {
		if (result.IsSuccess) {
			// A failed result leaves isAuthticate unchanged.
			isAuthticate = true;
		} else {
			
		}
	}

	// Here this function is called when all leader boards are  Loaded.
	private static void OnLeaderBoardsLoaded (GooglePlayResult result) {

		// The handler detaches itself, so it handles one load per subscription.
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
			if (result.IsSucceeded) {
			// A missing board ends the handler before any score is read.
			if (GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID) == null) {
				return;
			}
			GPLeaderBoard board = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID);

			long score =board.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.PUBLIC).LongScore;
			Debug.Log("HighScore  score"+score);
			} else {
			}

	}
	// Here this function is Responsible For Playing Connected
	private static void OnPlayerConnected () {
		isAuthticate=true;

	}
	// Here this function is responsible for player is disconnected
	private static void OnPlayerDisconnected () {
		isAuthticate=false;
	}

	// Here When The user want to connect play service by an button  Button Press then This function is responsible
	// For connecting the user by checking if he  is not auntnticated Connect! else Disconnect !
	public static void ConncetButtonPress () {
		Debug.Log("GooglePlayManager State  -> "+GooglePlayConnection.State.ToString());
		// Acts as a toggle: connected leads to disconnect, and any other state leads to connect.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			SA_StatusBar.text = "Disconnecting from Play Service...";
			GooglePlayConnection.Instance.Disconnect();
		} else {
			SA_StatusBar.text = "Connecting to Play Service...";
			GooglePlayConnection.Instance.Connect();
		}
	}
	// This is Handle by the  Developer To Setup Achivements
	public static void SubmitScoreOnInit () {
		// Here The Leaderbord Io
		string[] Achivements = new string[] {
			"YOUR_ACHIEVEMENT_ID_1",
			"YOUR_ACHIEVEMENT_ID_2",
			"YOUR_ACHIEVEMENT_ID_3",
			"YOUR_ACHIEVEMENT_ID_4",
			"YOUR_ACHIEVEMENT_ID_5",
			"YOUR_ACHIEVEMENT_ID_6",
			"YOUR_ACHIEVEMENT_ID_7",
			"YOUR_ACHIEVEMENT_ID_8",
			"YOUR_ACHIEVEMENT_ID_9",
			"YOUR_ACHIEVEMENT_ID_10",
			"YOUR_ACHIEVEMENT_ID_11"
		};
		// thius wiill fetch the highest score in the leaderboard for this device id !
		int bestscore = (int)GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID).CurrentPlayerScore[0].LongScore;
		// This needs the board loaded and CurrentPlayerScore[0] present, or the read above throws.
		// LongScore is cast to int. A missing BestScore reads as 0, so it is never submitted over
		// a positive board score.
		if (bestscore < PlayerPrefs.GetInt("BestScore")) {
			// if locally stored score is greateer then  locally stored score then reset it upper score
			GooglePlayManager.Instance.SubmitScoreById(LEADERBOARD_ID, PlayerPrefs.GetInt("BestScore"), string.Empty);
		}
		// This local list, not the inspector field, is used here. An achievement is unlocked when
		// PlayerPrefs holds a key equal to its id.
		for (int i = 0; i < Achivements.Length; i++) {
			// Here this Check if the score is submitted then unlock the respective lbders
			if (PlayerPrefs.HasKey(Achivements[i])) {
				GooglePlayManager.Instance.UnlockAchievementById(Achivements[i]);

			}
		}
	}



	// Use This Fnnuction to Achieve A Achivements to Play P[ center Index is the index
	// of the achivements ]
	public void UnlockAchivements(int index){
		// The index must be within the inspector Achivements array.
		GooglePlayManager.Instance.UnlockAchievementById(Achivements[index]);
	}

	// Use It To Show Leader bords !
	public void ShowLeaderbord(){
		// Does nothing while not authenticated.
		if(isAuthticate){
			GooglePlayManager.Instance.ShowLeaderBoardsUI();
		}
	}

	// Use It To Show Achivements Of the user
	public void ShowAchivements(){
		if(isAuthticate){
			GooglePlayManager.Instance.ShowAchievementsUI();
		}
	}


	private string totalXpLeaderbordId="YOUR_LEADERBOARD_ID";

	// Use It to Submit Total Xp, Will Be Changed As per Game
	public void SubmitTotalXp(int Score){
		GooglePlayManager.Instance.SubmitScoreById(totalXpLeaderbordId,Score,string.Empty);
	}

	private string TotalPlateformPassed="YOUR_TOTAL_PLATFORMS_LEADERBOARD_ID";

	// Use It to Submit Total Plateforms chain Will Be Changed As per Game
	public void SubmitLeaderbordScoreTotalPassedPlateform(int Score){
		GooglePlayManager.Instance.SubmitScoreById(TotalPlateformPassed,Score,string.Empty);
	}

	private string HigestScoreLeaderbordId="YOUR_HIGHEST_SCORE_LEADERBOARD_ID";

	// Use It to Submit Highest Score Will Be Changed As per Game
	public void SubmitHighestScore(int Score){
		GooglePlayManager.Instance.SubmitScoreById(HigestScoreLeaderbordId,Score,string.Empty);
	}





	// Use it to Fetch a particuler user Score from leaderbord
	public void GetPlayerScores(){

		Debug.Log("Request ");
	}

	private static bool ListnersAdded = false;
}
