using UnityEngine;

/// <summary>
/// Holds limb flags for hit detection; the trigger handler does nothing yet.
/// </summary>
public class EnemyHandler : MonoBehaviour {

	public bool Lefthand;
	public bool RightHand;
	public bool LeftLeg;
	public bool RightLeg;
	public GamePlay gameplay;

	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Enemy") {
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
