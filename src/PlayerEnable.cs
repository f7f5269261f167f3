using UnityEngine;

/// <summary>
/// Helper models carried by the character; all start hidden and are shown by index 0..3.
/// </summary>
public class PlayerEnable : MonoBehaviour {


	public GameObject[] Players;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < Players.Length; i++) {
			Players [i].SetActive (false);
		}
	}
	public void EnableHelper(int i){
		Players [i].SetActive (true);
	}
	public void DisableHelper(int i){
		Players [i].SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
