using UnityEngine;
using UnityEngine.UI;

public class LevelHelp : MonoBehaviour {

	public GamePlay gamePlay;
	public Text LevelNo;
	public Text LevelHelpText;
	// Use this for initialization
	void Start () {
		// LevelNo is zero-based, so "Level No" shows one higher.
		LevelNo.text = "Level No " + (gamePlay.LevelNo + 1).ToString ();
		LevelHelpText.text = gamePlay.LevelsInfo [gamePlay.LevelNo].LevelText;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
