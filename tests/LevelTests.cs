/*
 * Checks the level controller from start to end: the kept character and level, the enemy counter
 * or health bar, the countdown and times-up, and rewarded ads with the Vungle fallback. It also
 * covers skipping and saving levels, pause, scene loads, the final destination and the rate-us
 * prompt. Each test sets whatever PlayerPrefs, level info or ad answers it needs, then starts the
 * level. Where a button is pressed, it calls the controller's click method, and it steps game time
 * before checking screens, texts and saved values.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : SceneTest {

	[Fact]
	public void LevelStartKeepsTheChosenCharacterAndLevel () {
		// These are read before the start, since the character and level not chosen are expected
		// to leave the scene.
		GameObject[] players = gamePlay.Players, levels = gamePlay.Levels;
		SelectedLevelInfo info = gamePlay.LevelsInfo [1];
		StartLevel (car: 1, level: 1);
		Assert.Same (players [1], gamePlay.SelectedCar);
		Assert.True (players [1].activeSelf && levels [1].activeSelf);
		Assert.False (players [0] || levels [0]);
		Assert.Equal (info.position.position, players [1].transform.position);
		// One frame has already ticked when StartLevel returns, so the timer is one frame's 0.02 s
		// under the level's Time.
		Assert.Equal (info.Time - Time.deltaTime, gamePlay.timer);
		LevelHelp help = gamePlay.LevelHelp.GetComponent<LevelHelp> ();
		Assert.True (gamePlay.LevelHelp.activeSelf);
		Assert.Equal ("Level No 2", help.LevelNo.text);
		Assert.Equal (info.LevelText, help.LevelHelpText.text);
	}

	[Theory]
	[InlineData (true, false)]
	[InlineData (false, true)]
	public void LevelStartShowsTheEnemyCounterOrTheEnemyHealthBar (bool small, bool big) {
		gamePlay.LevelsInfo [0].isSmallEnemy = small;
		gamePlay.LevelsInfo [0].isbigEnemy = big;
		// Two Respawn bodies exist before the start. A small-enemy level counts them as 2/2 and
		// shows the counter; a big-enemy level shows the health bar and leaves 0/0.
		Body ("Respawn");
		Body ("Respawn");
		StartLevel ();
		Assert.Equal (small, gamePlay.EnemyCount.activeSelf);
		Assert.Equal (big, gamePlay.EnemyHealth.activeSelf);
		Assert.Equal (small ? "2/2" : "0/0", gamePlay.Count.text);
	}

	[Fact]
	public void CountdownRunsAfterOkAndEndsInTimesUp () {
		gamePlay.LevelsInfo [0].Time = 62;
		StartLevel ();
		Seconds (1);
		Assert.Equal ("01:01", gamePlay.time.text);
		gamePlay.OkClick ();
		Assert.False (gamePlay.LevelHelp.activeSelf);
		Seconds (1.5f);
		Assert.Equal ("01:00", gamePlay.time.text);
		// 62 seconds is more than remains, so times-up has surely come: its screen is up, the
		// sound is muted and the character is off.
		Seconds (62);
		Assert.True (gamePlay.TimesUpScreen.activeSelf);
		Assert.Equal (0, AudioListener.volume);
		Assert.False (gamePlay.SelectedCar.activeSelf);
	}

	[Fact]
	public void RewardedAdGivesFiftySecondsMore () {
		StartLevel ();
		gamePlay.TimesUp ();
		// With the ad ready and finishing, the reward comes through: 50 seconds less one frame
		// reads 00:49.
		gamePlay.LevelResumeClick ();
		Frames (1);
		Assert.Equal ("00:49", gamePlay.time.text);
		Assert.True (gamePlay.SelectedCar.activeSelf);
		Assert.False (gamePlay.TimesUpScreen.activeSelf);
		Assert.Equal (1, AudioListener.volume);
	}

	[Theory]
	[InlineData (true, ShowResult.Skipped)]
	[InlineData (true, ShowResult.Failed)]
	[InlineData (false, ShowResult.Finished)]
	public void AnAdNotWatchedToTheEndRewardsNothing (bool ready, ShowResult result) {
		StartLevel ();
		gamePlay.TimesUp ();
		// The answer comes after TimesUp and before both clicks, so the resume and the skip meet
		// the same unready or unfinished ad. Neither the screen nor the saved level may change.
		Advertisement.Answer (ready, result);
		gamePlay.LevelResumeClick ();
		gamePlay.SkipLevelCLick ();
		Assert.True (gamePlay.TimesUpScreen.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Null (Application.loadedLevelName);
		errors.GetStringBuilder ().Clear ();
	}

	[Fact]
	public void AnAdThatIsNotReadyFallsBackToVungle () {
		StartLevel ();
		Advertisement.Answer (false, ShowResult.Finished);
		Vungle.Answer (true);
		// adsPlayed is never reset, so the check compares against the count taken just before the
		// click.
		int played = Vungle.adsPlayed;
		InitializeVungle.rewardedAd = false;
		gamePlay.LevelResumeClick ();
		Assert.Equal (played + 1, Vungle.adsPlayed);
		Assert.True (InitializeVungle.rewardedAd);
	}

	[Fact]
	public void SkipLevelForAnAdMovesToTheNextLevel () {
		StartLevel ();
		gamePlay.SkipLevelCLick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void TheLastLevelStaysTheLastAndCurrentLevelNeverGoesDown (bool skip) {
		StartLevel (level: 1);
		// On the last level, neither path moves LevelNo past 1, and a CurrentLevel already at 3 is
		// not lowered.
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		if (skip) {
			gamePlay.SkipLevelCLick ();
		} else {
			gamePlay.GameComplete ();
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel"));
	}

	// The volume changes only when the "Sound" setting is 0.
	[Theory]
	[InlineData (0, 0, 1)]
	[InlineData (1, 0.5f, 0.5f)]
	public void PauseStopsTheClockAndResumeGoesOn (int sound, float pausedVolume, float resumedVolume) {
		PlayerPrefs.SetInt ("Sound", sound);
		// The volume is set before the start. With Sound 1, the 0.5 survives pause and resume
		// untouched; with Sound 0, pause mutes and resume sets 1.
		AudioListener.volume = 0.5f;
		StartLevel ();
		gamePlay.OkClick ();
		gamePlay.PauseClick ();
		float paused = gamePlay.timer;
		Seconds (1);
		Assert.True (gamePlay.PauseScreen.activeSelf);
		Assert.Equal (paused, gamePlay.timer);
		Assert.Equal (pausedVolume, AudioListener.volume);
		gamePlay.ResumeClick ();
		Seconds (1);
		Assert.False (gamePlay.PauseScreen.activeSelf);
		Assert.True (gamePlay.timer < paused);
		Assert.Equal (resumedVolume, AudioListener.volume);
	}

	[Theory]
	[InlineData ("ReplayClick", "GamePlay")]
	[InlineData ("MainMenuClick", "MainMenu")]
	public void ReplayAndMainMenuLoadTheirScene (string click, string scene) {
		StartLevel ();
		gamePlay.gameObject.SendMessage (click, null);
		Assert.True (gamePlay.Loading.activeSelf);
		Assert.Equal (scene, Application.loadedLevelName);
	}

	[Fact]
	public void ReachingTheFinalDestinationCompletesTheLevel () {
		StartLevel ();
		gamePlay.OkClick ();
		Trigger (destination, Player ());
		Assert.True (gamePlay.LevelHelpCompleteScreen.activeSelf);
		Assert.Equal (gamePlay.LevelInfo.LevelEndText, gamePlay.LevelCompleteText.text);
		Assert.False (gamePlay.SelectedCar.activeSelf);
		Seconds (1);
		Assert.Equal ("", errors.ToString ());
		gamePlay.OKAnimCLick ();
		// OK on the end text plays the level's own animation. The complete screen comes about 3
		// seconds later, with level 1 saved as reached.
		Assert.True (gamePlay.LevelInfo.LevelAnimation.activeSelf);
		Seconds (2.9f);
		Assert.False (gamePlay.LevelCompleteScreen.activeSelf);
		Seconds (0.2f);
		Assert.True (gamePlay.LevelCompleteScreen.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNo"));
		Assert.Equal ("400", gamePlay.coin.text);
		gamePlay.NextCLick ();
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsPromptShowsAfterEachLevelUntilRated () {
		StartLevel ();
		// The prompt shows after each completion until rated. Later only hides it, while Rate Us
		// saves RateUs 1, opens the store page and hides it within 0.6 s; after that it stays
		// away.
		gamePlay.GameComplete ();
		Assert.True (gamePlay.RateUS.activeSelf);
		gamePlay.LaterClick ();
		Assert.False (gamePlay.RateUS.activeSelf);
		gamePlay.GameComplete ();
		gamePlay.RateUsClick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("OpenURL market://details?id=", output.ToString ());
		Seconds (0.6f);
		Assert.False (gamePlay.RateUS.activeSelf);
		gamePlay.GameComplete ();
		Assert.False (gamePlay.RateUS.activeSelf);
	}
}
