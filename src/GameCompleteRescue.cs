using UnityEngine;

public class GameCompleteRescue : MonoBehaviour {
    public bl_MiniMapItem MMIcon;
    public GamePlay gameplay;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		// Only objects tagged "Player1" end the level here, unlike the "Player" tag used
		// elsewhere.
		if (other.gameObject.tag == "Player1") {
            MMIcon.DestroyItem(true);

            gameplay.LevelComplete();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
