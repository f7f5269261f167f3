using UnityEngine;

public class RescueEnable : MonoBehaviour {

	public GamePlay gameplay;
	public GameObject Destination;
	public GameObject Model;
	// Use this for initialization
	void Start () {
		Destination.SetActive (false);
	}
	void OnTriggerEnter(Collider other){

		if (other.gameObject.tag == "Player") {
			gameplay.EnablePlayer ();
			Model.SetActive (false);
			Destination.SetActive (true);
			Destroy (gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
