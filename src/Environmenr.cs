using UnityEngine;

public class Environmenr : MonoBehaviour {
	public GameObject EndAnim;
	// Use this for initialization
	void Start () {
		// Keeps the end animation hidden until something else turns it on.
		EndAnim.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
