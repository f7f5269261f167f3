using UnityEngine;

public class GameOverCalled : MonoBehaviour {

	// Use this for initialization
	public GamePlay std;
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			// GameOver shows the failed screen before the player object is hidden.
			std.GameOver ();
			GameObject.FindWithTag ("Player").SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
