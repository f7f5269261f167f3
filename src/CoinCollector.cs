/*
 * Spins a pickup a little each frame. When a Player-tagged collider enters it, the pickup adds 5
 * to the saved Coins total, shows the new total, plays its sound and deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CoinCollector : MonoBehaviour {

	public Text coins;
	public AudioSource audioSource;
	public GamePlay gamePlay;
	// Use this for initialization
	void Start () {
		transform.Rotate (0, 0, 2);

	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 5);
			coins.text = PlayerPrefs.GetInt ("Coins").ToString ();
			audioSource.Play ();
			// A deactivated object gets no more trigger events, so each pickup pays out once.
			gameObject.SetActive (false);
        }
	}
	// Update is called once per frame
	void Update () {
		transform.Rotate (0, 0, 2);
	}
}
