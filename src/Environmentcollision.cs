using UnityEngine;

/// <summary>
/// A prop that starts moving physically when the player, Box01 or a "Respawn" object hits it, then
/// freezes 10 seconds after the player leaves.
/// </summary>
public class Environmentcollision : MonoBehaviour {

	public bool Sting;
	public GameObject ExplosionParticle;
	public AudioSource audioSource;
	private bool canExplode;
	// Use this for initialization
	void Start () {
		canExplode = true;
	}
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Player") {
			gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			// canExplode lets the sound and explosion play only once unless Sting is set, in which
			// case every player hit repeats them.
			if (canExplode) {
				
				audioSource.Play ();
				// The spawned copy replaces the prefab reference, so later explosions clone the
				// previous instance.
				ExplosionParticle = Instantiate (ExplosionParticle, transform.position, Quaternion.identity) as GameObject;
				if (!Sting) {
					canExplode = false;
				}
			}

		}
		if (collision.gameObject.name == "Box01") {
			gameObject.GetComponent <Rigidbody> ().isKinematic = false;
		}
		if(collision.gameObject.tag == "Respawn"){
			gameObject.GetComponent <Rigidbody> ().isKinematic = false;
		}
	}

	void OnCollisionExit(Collision collision){
		if (collision.gameObject.tag == "Player") {
			// Each exit schedules its own freeze; several exits mean several pending calls.
			Invoke ("DisAble", 10);
		}
	}
	void DisAble(){
		gameObject.GetComponent <Rigidbody> ().isKinematic = true;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
