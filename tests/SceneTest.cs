using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in holds one scene, as the engine does.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays in a fresh GamePlay scene, built by the example as its Inspector would wire it;
// an error written out by a script fails the test.
public abstract class SceneTest : IDisposable {
	protected readonly GamePlay gamePlay;
	protected readonly CoinCollector coin;
	protected readonly FinalDestination destination;
	protected readonly StringWriter output = new StringWriter ();
	protected readonly StringWriter errors = new StringWriter ();

	protected SceneTest () {
		Application.LoadLevel (null);
		PlayerPrefs.DeleteAll ();
		Advertisement.Answer (true, ShowResult.Finished);
		Vungle.Answer (false);
		AudioListener.volume = 1;
		Console.SetOut (output);
		Console.SetError (errors);
		(gamePlay, coin, destination) = Program.BuildScene ();
	}
	public void Dispose () {
		Assert.Equal ("", errors.ToString ());
	}
	// Saves what the main menu would, then runs the first frame.
	protected void StartLevel (int car = 0, int level = 0) {
		PlayerPrefs.SetInt ("Car", car);
		PlayerPrefs.SetInt ("LevelNo", level);
		PlayerPrefs.SetInt ("TotalLevels", 2);
		Frames (1);
	}
	protected static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			MonoBehaviour.RunFrame ();
		}
	}
	protected static void Seconds (float seconds) {
		for (float end = Time.time + seconds; Time.time < end;) {
			MonoBehaviour.RunFrame ();
		}
	}
	protected Collider Player () {
		return gamePlay.SelectedCar.GetComponent<Collider> ();
	}
	protected static Collider Body (string tag) {
		return new GameObject (tag) { tag = tag }.AddComponent<Collider> ();
	}
	// As the engine's physics delivers a trigger.
	protected static void Trigger (Component target, Collider other) {
		target.gameObject.SendMessage ("OnTriggerEnter", other);
	}
	protected static bl_MiniMapItem Icon (Component owner) {
		return owner.gameObject.AddComponent<bl_MiniMapItem> ();
	}
}
