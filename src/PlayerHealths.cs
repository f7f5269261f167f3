/*
 * When this limb trigger touches the player during a matching EnemyControl punch or kick, it
 * clears that flag so each swing hits once, and calls ReduceScale with 12 or 13.
 */
using UnityEngine;

public class PlayerHealths : MonoBehaviour {
	
	public bool punch;
	public bool Kick;
	public EnemyControl control;
	public GamePlay gameplay;
	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			
				if (control.punch && punch) {
					control.punch = false;
					gameplay.ReduceScale (12);
				}else if (control.kick && Kick) {
					control.kick = false;
					gameplay.ReduceScale (13);
				}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
