/*
 * Runs one gameplay scene. Start reads the chosen character and level from PlayerPrefs, resets the
 * screens, keeps only the selected player and level (destroying the rest) and places the player
 * from that level's SelectedLevelInfo. Update shows the enemy tally and, once OkClick starts the
 * timer, counts down. Trigger scripts call back in for kills, damage, rescues and level end.
 * Completion, skipping and rewarded ads write progress to PlayerPrefs before the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Invector.CharacterController;

public class GamePlay : MonoBehaviour {
	public GameObject[] Players;
	public int carNo;
	public int LevelNo;
	public bool Timer;
	public Text time;
	public Text GameCompleteCoin;
	public GameObject cam;
	public Text LevelCompleteText;
	public GameObject LevelHelpCompleteScreen;

	public SelectedLevelInfo[] LevelsInfo;
	public SelectedLevelInfo LevelInfo;
	public GameObject[] Levels;
	public GameObject SelectedLevel;
	public int Enemies;
	public GameObject[] Stars;
	public GameObject SelectedCar;
	public float timer;
	public GameObject Times;
	/// <summary>
	/// Static; together with fail, it records which reward a finished ad grants, and
	/// HandleShowResult reads both.
	/// </summary>
	public static bool timesof;
	public GameObject RCCCanvas;
	public int coins;
	public Text coin;
	public GameObject FailedScreen;
	public GameObject PauseScreen;
	public GameObject TimesUpScreen;
    public GameObject LevelCompleteScreen;
	public GameObject Loading;
	public GameObject RateUS;
	public Transform Scale;
	public GameObject EnemyCount;
	public Text Count;
	public GameObject EnemyHealth;
	public bool SmallEnemy;
	public GameObject LevelHelp;
	public int TotalEnemies;
    public bl_MiniMap map;
	public bool EndEnim;
	public bool Kicks;
	private bool CheckEnemyDead;
	public static bool fail = false;
	// Use this for initialization

	void Start () {
		carNo = PlayerPrefs.GetInt ("Car");
		LevelNo = PlayerPrefs.GetInt ("LevelNo");
		CheckEnemyDead = false;
		// Order matters: SelectCar sets SelectedCar, which SetLevelProperties then positions, and
		// SetTimer needs the level time loaded so the clock shows it before OkClick.
		StartScreen ();
		SelectCar ();
		LevelModeSelect ();
		 SetTimer ();

	}
	public void StartScreen(){
		LevelHelpCompleteScreen.SetActive (false);

		EndEnim = true;
		SmallEnemy = true;
		Kicks = true;
		coin.text = PlayerPrefs.GetInt ("Coins").ToString ();
		LevelHelp.SetActive (true);
		fail = false;
		timesof = false;
		RateUS.SetActive (false);
		Loading.SetActive (false);
		FailedScreen.SetActive (false);
		TimesUpScreen.SetActive (false);
        LevelCompleteScreen.SetActive (false);
		PauseScreen.SetActive (false);
		TotalEnemies = 0;
		EnemyCount.SetActive (false);
		EnemyHealth.SetActive (false);
	}
	public void FlightConversion(){

	}
	public void CarEnterCall(){

	}
	public void CarExitCall(){
		
	}
	public void SimpleConversion(){

	}
	/// <summary>
	/// Switches the player into attack mode, with flying off and the bite held. DisableHit undoes
	/// this unless an enemy has already died.
	/// </summary>
	public void EnableHit(){
		Debug.Log ("Enable Hit is called");
		SelectedCar.GetComponent <PlayerWeapon3rdPerson> ().Attack = true;
		SelectedCar.GetComponent <vThirdPersonController> ().Flying = false;
		SelectedCar.GetComponent <Animation> ().CrossFade ("bite");
		SelectedCar.GetComponent <Animation> ().wrapMode = WrapMode.ClampForever;
	}
	public void DisableHit(){
		Debug.Log ("Disable Hit is called");
		if (!CheckEnemyDead) {
			SelectedCar.GetComponent<PlayerWeapon3rdPerson> ().Attack = false;
			SelectedCar.GetComponent <vThirdPersonController> ().Flying = true;
		}

	}
	public void LevelModeSelect(){
		// Only the level at index LevelNo survives; every other level is destroyed, not just
		// hidden.
		for (int i = 0; i < Levels.Length; i++) {

			if (i == LevelNo) {
				
				SelectedLevel = Levels [i];
               
            } else {
				Destroy (Levels [i]);
			}
		}
		SelectedLevel.SetActive (true);
		SetLevelProperties ();
	}
	public void SetLevelProperties(){
		LevelInfo = LevelsInfo [LevelNo];
		SelectedCar.transform.position = LevelInfo.position.position;
		SelectedCar.transform.rotation = LevelInfo.position.rotation;
		timer = LevelInfo.Time;
		if (LevelInfo.isSmallEnemy) {
			EnemyCount.SetActive (true);
			// Small-enemy levels take their total from the Respawn-tagged objects found here, and
			// EnemyCheck counts Enemies down from it.
			TotalEnemies = GameObject.FindGameObjectsWithTag ("Respawn").Length;
			Enemies = TotalEnemies;
		}
		if (LevelInfo.isbigEnemy) {
			EnemyHealth.SetActive (true);
		}

	}
	private void DeActivePlayer(){
		SelectedCar.SetActive (true);
		SimpleConversion ();
	}
	private void ActiveParticles(){
	}
	private void CancelParticles(){
	}

	public void OkClick(){
		Timer = true;
		LevelHelp.SetActive (false);
	}
    // Update is called once per frame
    void Update () {

		// Shows the remaining count over the total, e.g. 3/5 after two kills on a five-enemy
		// level.
		Count.text = Enemies.ToString() + "/" + TotalEnemies.ToString();
		if (Timer) {
			SetTimer ();
		}
	}
	public void SetAngle(){
		SelectedCar.GetComponent<Animation> ().CrossFade ("bite");
		SelectedCar.GetComponent <Animation> ().wrapMode = WrapMode.ClampForever;

	}
	/// <summary>
	/// ReduceHealth calls this when an enemy's health reaches zero. It lowers the tally, hides the
	/// driving UI and camera, and plays the bite. After 4 s ResumePanel restores control. The last
	/// kill also schedules GameComplete at 4.5 s.
	/// </summary>
	public void EnemyCheck(){
		RCCCanvas.SetActive (false);
		CheckEnemyDead = true;
		Enemies -= 1;
		cam.SetActive (false);
		SelectedCar.GetComponent <PlayerWeapon3rdPerson> ().Attack = true;
		SelectedCar.GetComponent <vThirdPersonController> ().Flying = false;
		SelectedCar.GetComponent <EstablishStat> ().EnablePlayer ();
		SelectedCar.GetComponent <Animation> ().CrossFade ("bite");
		// SetAngle crossfades the bite again 0.5 s later; ClampForever holds it on its last frame.
		Invoke ("SetAngle", 0.5f);
		SelectedCar.GetComponent <Animation> ().wrapMode = WrapMode.ClampForever;
		Invoke ("ResumePanel", 4);
		if (Enemies == 0) {
			Invoke ("GameComplete", 4.5f);
		}
	}
	public void ResumePanel(){
		RCCCanvas.SetActive (true);
		cam.SetActive (true);
		SelectedCar.GetComponent <EstablishStat> ().DisablePlayer();
		SelectedCar.GetComponent <PlayerWeapon3rdPerson> ().Attack = false;
		SelectedCar.GetComponent <vThirdPersonController> ().Flying = true;
	}
	public void NextCLick(){
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}
	public void SkipLevelCLick(){
		fail = true;

		ShowUnityRewardedAd ();
	}
	public void SkipLevel(){
		// LevelNo advances unless it is already the last level (TotalLevels − 1). With 10 levels,
		// 9 stays 9 and 4 becomes 5. CurrentLevel is only ever raised, so it tracks the furthest
		// level reached.
		if (PlayerPrefs.GetInt ("LevelNo") >= PlayerPrefs.GetInt ("TotalLevels")-1) {
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo"));
		} else {
			PlayerPrefs.SetInt ("LevelNo", PlayerPrefs.GetInt ("LevelNo") + 1);
		}
		if (PlayerPrefs.GetInt ("LevelNo") > PlayerPrefs.GetInt ("CurrentLevel")) {
			PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("LevelNo"));
		}
		FailedScreen.SetActive (false);
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}
	/// <summary>
	/// Hides the player and shows the level's closing text. Completion waits until OKAnimCLick
	/// plays LevelAnimation and calls GameComplete 3 s later.
	/// </summary>
	public void LevelComplete(){
		SelectedCar.SetActive (false);
		LevelCompleteText.text = LevelInfo.LevelEndText;
		LevelHelpCompleteScreen.SetActive (true);

	}
	public void OKAnimCLick(){
		LevelHelpCompleteScreen.SetActive (false);
		LevelInfo.LevelAnimation.SetActive (true);
		Invoke ("GameComplete", 3f);
	}
    public void GameComplete()
    {
        Timer = false;
        RateImage();
        // Same progression as SkipLevel, with the rate prompt shown before it and ShowStar's
        // reward after it.
        if (PlayerPrefs.GetInt("LevelNo") >= PlayerPrefs.GetInt("TotalLevels") - 1)
        {
            PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo"));
        }
        else
        {
            PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
        }

        if (PlayerPrefs.GetInt("LevelNo") > PlayerPrefs.GetInt("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("LevelNo"));
        }
        LevelCompleteScreen.SetActive(true);
        ShowStar();
    }
    public void ShowStar(){
		

		// Awards a flat 400 coins and refreshes the display; no stars are shown here.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 400);
		coin.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}
	public void GameOver(){
		Timer = false;
		FailedScreen.SetActive (true);
	} 
	public void TimesUp(){
		Timer = false;
		AudioListener.volume = 0;
		SelectedCar.SetActive (false);
		TimesUpScreen.SetActive (true);
	}
	public void SelectCar(){
		for (int i = 0; i < Players.Length; i++) {
			if (i == carNo) {
				SelectedCar = Players [i];

			} else {
				Destroy (Players [i]);
			}
		}
		SelectedCar.SetActive (true);
	}
	public void PauseClick(){
		Timer = false;
		// Volume is changed only when the saved Sound setting is 0. Resume, replay and main menu
		// set it back to 1 under the same condition.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 0;
		}
		PauseScreen.SetActive (true);

	}
	public void ReplayClick(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		Timer = false;
		Loading.SetActive (true);
		Application.LoadLevel ("GamePlay");
	}
	public void MainMenuClick(){
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		Loading.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}
	public void ResumeClick(){
		Timer = true;
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		PauseScreen.SetActive (false);
	}
	/// <summary>
	/// Shrinks the health bar's x scale by val. For example, x = 20 becomes 8 after a 12 hit, then
	/// −5 after a 13 hit, which starts the death animation and GameOver 3 s later. Clearing EndEnim
	/// blocks any further damage.
	/// </summary>
	public void ReduceScale(float val){
		if (EndEnim) {
			Scale.localScale -= new Vector3 (val, 0, 0);
			if (Scale.localScale.x < 0) {
				SelectedCar.GetComponent<Animator> ().SetBool ("dead", true);
				EndEnim = false;
				Invoke ("GameOver", 3f);

			}
		}
	}

	public void GameFinishYes(){
		SelectedCar.GetComponent <vThirdPersonController> ().Flying = false;
		SelectedCar.GetComponent <Animation>().CrossFade ("die");
		SelectedCar.GetComponent <Animation> ().wrapMode = WrapMode.Once;
		Invoke ("GameOver", 3f);
	}
	public void RateImage(){
		if (PlayerPrefs.GetInt ("RateUs") == 0) {
			RateUS.SetActive (true);
		} else {
			RateUS.SetActive (false);
		}
	}
	public void LaterClick(){
		RateUS.SetActive (false);
	}
	public void RateUsClick(){
		PlayerPrefs.SetInt ("RateUs", 1);
		Application.OpenURL ("market://details?id=com.fennerix.dinosaursimulation");
		Invoke ("LaterClick", 0.5f);

	}
	public void LevelResumeClick(){
		timesof = true;
		ShowUnityRewardedAd ();

	}
	public void PunchClick(){

	}

	public void KickClick(){

	}
	private void CancelKick(){

	}
	public void EnablePlayer(){
		// Only the first set Resc flag picks the helper index (0–3). DisablePlayer clears that
		// same flag, so repeated pairs of calls step through the flags in order.
		if (LevelInfo.Resc1) {
			SelectedCar.GetComponent <PlayerEnable> ().EnableHelper (0);
		} else if (LevelInfo.Resc2) {
			SelectedCar.GetComponent <PlayerEnable> ().EnableHelper (1);
		} else if (LevelInfo.Resc3) {
			SelectedCar.GetComponent <PlayerEnable> ().EnableHelper (2);
		} else if (LevelInfo.Resc4) {
			SelectedCar.GetComponent <PlayerEnable> ().EnableHelper (3);
		}
	}
	public void DisablePlayer(){
		if (LevelInfo.Resc1) {
			LevelInfo.Resc1 = false;
			SelectedCar.GetComponent <PlayerEnable> ().DisableHelper (0);
		} else if (LevelInfo.Resc2) {
			LevelInfo.Resc2 = false;
			SelectedCar.GetComponent <PlayerEnable> ().DisableHelper (1);
		} else if (LevelInfo.Resc3) {
			LevelInfo.Resc3 = false;
			SelectedCar.GetComponent <PlayerEnable> ().DisableHelper (2);
		} else if (LevelInfo.Resc4) {
			LevelInfo.Resc4 = false;
			SelectedCar.GetComponent <PlayerEnable> ().DisableHelper (3);
		}
	}
	/// <summary>
	/// Kicks blocks repeat presses until CancelComboKick resets it and the animator flag one second
	/// later.
	/// </summary>
	public void ComboKickClick(){
		if (Kicks) {
			Kicks = false;
			SelectedCar.GetComponent <Animator> ().SetBool ("ComboKick", true);
			Invoke ("CancelComboKick", 1);
		}
	}
	private void CancelComboKick(){
		Kicks = true;
		SelectedCar.GetComponent <Animator> ().SetBool ("ComboKick", false);
	}

	private void CancelPunch(){

	}
	public void AnimationHandlerClick(){
		
	}

	private void CancelAnim(){
		
	}
	public void ResumeLevel(){
		Timer = true;
		SelectedCar.SetActive (true);
		// A watched ad grants a fixed 50 seconds, not the level's own time.
		timer = 50;
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.volume = 1;
		}
		TimesUpScreen.SetActive (false);
	}
	 
	private void ShowVungleRewardedAd(){
		if (Vungle.isAdvertAvailable ()) {
			Vungle.playAd (true, "TestTag", 6);
			InitializeVungle.rewardedAd = true;
		} else {
		}
	}
	private void ShowUnityRewardedAd ()

	{

		// If the rewardedVideo placement isn't ready, the other network's ad plays instead, when
		// one is available.
		if (Advertisement.IsReady ("rewardedVideo"))

		{
			
			var options = new ShowOptions{ resultCallback = HandleShowResult };

			Advertisement.Show ("rewardedVideo", options);
		
		}else{
			ShowVungleRewardedAd ();
		}
	}
		private void HandleShowResult (ShowResult result)
			
	{

		switch (result)
				
		{

		case ShowResult.Finished:
					
			Debug.Log ("The ad was successfully shown.");
					
					// fail takes priority over timesof: a skip-level ad advances the level,
					// otherwise a time-up ad resumes play. Skipped or failed ads grant nothing and
					// leave both flags set.
					if (fail) {
				SkipLevel();
				fail = false;
			}else if (timesof) {
				timesof = false;
				ResumeLevel ();
			}
			break;
					

		case ShowResult.Skipped:
					
			Debug.Log ("The ad was skipped before reaching the end.");
					break;
					
		case ShowResult.Failed:
					
			Debug.LogError ("The ad failed to be shown.");
					
			break;

		}

	}
	public void SetTimer(){
		// Subtracts the frame time, then splits the remaining seconds into whole minutes and
		// seconds; 125.7 s gives 2 and 5, shown as 02:05.
		timer -= Time.deltaTime;
	
		int minute = (int) (timer/60);
	
		int second = (int) (timer%60);
		// Both parts truncate toward zero, so −0.5 s still shows 00:00 and TimesUp fires only once
		// timer reaches −1 or below.
		if(minute <= 0 && second < 0){
			TimesUp();
		}else{
		string Minute;
		string Second;
		if (minute >= 10) {
			Minute = minute.ToString();
		} else {
			Minute = "0" + minute.ToString();
		}
		if (second >= 10) {
			Second = second.ToString ();
		} else {
			Second = "0" + second.ToString();
		}
		time.text = Minute + ":" + Second;
		}
	}
}
