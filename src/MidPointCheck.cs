using UnityEngine;

public class MidPointCheck : MonoBehaviour {
    public bl_MiniMapItem MMIcon;
    public GameObject Next;
	// Use this for initialization
	void Start () {
		Next.SetActive (false);	
	}
	void OnTriggerEnter(Collider other){
		// On a "Player1" hit, removes this marker and its icon and opens the next stage.
		if (other.gameObject.tag == "Player1") {
            MMIcon.DestroyItem(true);

            Next.SetActive (true);
			Destroy (gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
