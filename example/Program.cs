// Does the engine's part for the GamePlay scene: builds it in code as its Inspector would wire it,
// then plays a level as a player would, running frames between the steps and printing what shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

public static class Program {

	// The GamePlay scene: the level controller with its screens, texts and objects, two characters,
	// two levels with their info, the level help panel (off, so that it starts after GamePlay), and
	// in the chosen level a coin and a final destination.
	public static (GamePlay gamePlay, CoinCollector coin, FinalDestination destination) BuildScene () {
		GamePlay gamePlay = new GameObject ("GamePlay").AddComponent<GamePlay> ();
		gamePlay.time = Text ("Time");
		gamePlay.coin = Text ("Coins");
		gamePlay.Count = Text ("EnemyCountText");
		gamePlay.LevelCompleteText = Text ("LevelEndText");
		gamePlay.cam = new GameObject ("Main Camera");
		gamePlay.RCCCanvas = new GameObject ("Controls");
		// The health bar's x scale starts at 100; EnemyTests expects each matching blow to take 12
		// off it, reaching -8 after nine.
		gamePlay.Scale = new GameObject ("HealthBar").transform;
		gamePlay.Scale.localScale = new Vector3 (100, 1, 1);
		gamePlay.LevelHelpCompleteScreen = new GameObject ("LevelEndScreen");
		gamePlay.FailedScreen = new GameObject ("FailedScreen");
		gamePlay.PauseScreen = new GameObject ("PauseScreen");
		gamePlay.TimesUpScreen = new GameObject ("TimesUpScreen");
		gamePlay.LevelCompleteScreen = new GameObject ("LevelCompleteScreen");
		gamePlay.Loading = new GameObject ("Loading");
		gamePlay.RateUS = new GameObject ("RateUsScreen");
		gamePlay.EnemyCount = new GameObject ("EnemyCount");
		gamePlay.EnemyHealth = new GameObject ("EnemyHealth");
		// The saved "Car" value indexes this array, so Main's Car 1 plays Character2; LevelTests
		// expects the character not chosen to be gone from the scene after the start.
		gamePlay.Players = new[] { Character ("Character1"), Character ("Character2") };
		string[] help = { "Pick up the coin, then reach the final destination.", "Beat the enemies before the time runs out." };
		string[] end = { "You reached the final destination!", "The enemies are beaten!" };
		gamePlay.Levels = new GameObject[2];
		gamePlay.LevelsInfo = new SelectedLevelInfo[2];
		for (int i = 0; i < 2; i++) {
			// Each level starts off; after the start, LevelTests expects the chosen one on and the
			// other gone.
			gamePlay.Levels [i] = Hidden ("Level" + (i + 1));
			// Level 1 gets 90 seconds and level 2 gets 120. Their start points are x = 0 and x =
			// 10 at z = 5, and the chosen character is placed there.
			gamePlay.LevelsInfo [i] = new SelectedLevelInfo {
				position = new GameObject ("LevelStart" + (i + 1)).transform,
				Time = 90 + 30 * i,
				LevelText = help [i],
				LevelEndText = end [i],
				LevelAnimation = Hidden ("LevelAnimation" + (i + 1))
			};
			gamePlay.LevelsInfo [i].position.position = new Vector3 (10 * i, 0, 5);
		}
		// RunFrame repeats its Start pass while anything new is waiting. So once the panel is
		// switched on during a Start, it starts in that same frame, and Main can read its texts
		// after one frame.
		LevelHelp levelHelp = Hidden ("LevelHelp").AddComponent<LevelHelp> ();
		levelHelp.gamePlay = gamePlay;
		levelHelp.LevelNo = Text ("LevelNoText");
		levelHelp.LevelHelpText = Text ("LevelHelpText");
		gamePlay.LevelHelp = levelHelp.gameObject;
		CoinCollector coin = new GameObject ("Coin").AddComponent<CoinCollector> ();
		// The pickup writes to the same Text that shows the level's coin count.
		coin.coins = gamePlay.coin;
		coin.audioSource = new GameObject ("CoinSound").AddComponent<AudioSource> ();
		coin.gamePlay = gamePlay;
		FinalDestination destination = new GameObject ("FinalDestination").AddComponent<FinalDestination> ();
		destination.gameplay = gamePlay;
		return (gamePlay, coin, destination);
	}
	static GameObject Character (string name) {
		// The tag marks the player for the triggers; PickupTests shows that an Untagged body sets
		// off neither the coin nor the destination.
		GameObject character = new GameObject (name) { tag = "Player" };
		character.AddComponent<Collider> ();
		character.AddComponent<Animator> ();
		character.AddComponent<Animation> ();
		character.AddComponent<vThirdPersonController> ().Flying = true;
		character.AddComponent<PlayerWeapon3rdPerson> ();
		// EnemyTests expects this kill scene shown during an animal kill and hidden again 4
		// seconds later.
		character.AddComponent<EstablishStat> ().Player = Hidden (name + "KillScene");
		// PickupTests expects a rescue pickup to switch on the helper at its count, index 0 for
		// the first pickup.
		character.AddComponent<PlayerEnable> ().Players = Enumerable.Range (1, 4).Select (i => new GameObject (name + "Helper" + i)).ToArray ();
		return character;
	}
	static Text Text (string name) {
		return new GameObject (name).AddComponent<Text> ();
	}
	static GameObject Hidden (string name) {
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}

	public static void Main () {
		// What the main menu saves: the second character, the first of two levels.
		PlayerPrefs.SetInt ("Car", 1);
		PlayerPrefs.SetInt ("LevelNo", 0);
		// With two levels, finishing the first saves LevelNo 1, which the last step prints as
		// Level No 2.
		PlayerPrefs.SetInt ("TotalLevels", 2);
		var (gamePlay, coin, destination) = BuildScene ();
		Frames (1);
		LevelHelp levelHelp = gamePlay.LevelHelp.GetComponent<LevelHelp> ();
		Show (gamePlay, "Level start, " + gamePlay.SelectedCar.name + ": " + levelHelp.LevelNo.text + ", " + levelHelp.LevelHelpText.text);
		gamePlay.OkClick ();
		// At 0.02 seconds a frame, 150 frames are 3 seconds of game time; the 50 and 200 below are
		// 1 and 4 seconds.
		Frames (150);
		Show (gamePlay, "OK and 3 seconds on");
		Collider player = gamePlay.SelectedCar.GetComponent<Collider> ();
		// SendMessage reaches private handlers too, and it passes the collider only to a method
		// that takes a parameter.
		coin.gameObject.SendMessage ("OnTriggerEnter", player);
		Show (gamePlay, "Coin picked up");
		destination.gameObject.SendMessage ("OnTriggerEnter", player);
		Frames (50);
		Show (gamePlay, "Final destination reached: " + gamePlay.LevelCompleteText.text);
		gamePlay.OKAnimCLick ();
		// LevelTests has the complete screen up about 3 seconds after OKAnimCLick, so 4 seconds
		// leave it showing.
		Frames (200);
		Show (gamePlay, "OK on the end text and 4 seconds on, level saved as reached: Level No " + (PlayerPrefs.GetInt ("LevelNo") + 1));
	}
	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			MonoBehaviour.RunFrame ();
		}
	}
	static void Show (GamePlay gamePlay, string step) {
		GameObject[] screens = { gamePlay.LevelHelp, gamePlay.LevelHelpCompleteScreen, gamePlay.TimesUpScreen, gamePlay.FailedScreen, gamePlay.PauseScreen, gamePlay.LevelCompleteScreen, gamePlay.RateUS };
		Console.WriteLine (step);
		Console.WriteLine ("  clock " + gamePlay.time.text + ", coins " + gamePlay.coin.text + ", showing: " + string.Join (", ", screens.Where (s => s.activeSelf).Select (s => s.name)));
	}
}
