using UnityEngine;

/// <summary>
/// Per-level settings set in the Inspector; the rescue flags also change at runtime as helpers are
/// picked up and dropped.
/// </summary>
[System.Serializable]
public class SelectedLevelInfo {

	public Transform position;
	public Transform carposition;
	public float Time;
	public bool Resc1;
	public bool Resc2;
	public bool Resc3;
	public bool Resc4;
	public bool isSmallEnemy;
	public bool isbigEnemy;
	public string LevelText;
	public string LevelEndText;
	public GameObject LevelAnimation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
