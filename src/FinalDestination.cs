using UnityEngine;

public class FinalDestination : MonoBehaviour {

	public GamePlay gameplay;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			// Hides the player half a second after the level-complete screen is raised.
			Invoke ("Off",0.5f);
			gameplay.LevelComplete();
		}
	}
	void Off(){
		GameObject.FindWithTag ("Player").SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
