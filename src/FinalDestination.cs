using UnityEngine;

public class FinalDestination : MonoBehaviour {

	public GamePlay gameplay;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			// Half a second after the level-complete screen is raised, hides a player still active;
			// LevelComplete has already switched the character off, so there may be none.
			Invoke ("Off",0.5f);
			gameplay.LevelComplete();
		}
	}
	void Off(){
		GameObject.FindWithTag ("Player")?.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
