using UnityEngine;

/// <summary>
/// Drop-off point: each player arrival drops one helper, and after the last one the level
/// completes.
/// </summary>
public class RescueCheck : MonoBehaviour {
	public GameObject[] Players;
	public GameObject[] TargetPlayer;
	public GamePlay gameplay;
	public int count;
    public bl_MiniMapItem MMIcon;
	// Use this for initialization
	void Start () {
        MMIcon.ShowItem();
		for (int i = 0; i < TargetPlayer.Length; i++) {
			TargetPlayer [i].SetActive (false);
		}
	}
	void OnTriggerEnter(Collider other){
		// While Next is pending this drop-off is under way, so a re-entry is ignored.
		if (other.gameObject.tag == "Player" && !IsInvoking ("Next")) {
			// count below Players.Length means a helper is still to be delivered; TargetPlayer
			// needs at least as many entries.
			if (count < Players.Length) {
				gameplay.DisablePlayer ();
				TargetPlayer [count].SetActive (true);
                MMIcon.HideItem();
                // The 0.7 second delay lets the dropped helper appear before this point is
                // switched off.
                Invoke("Next", 0.7f);
			} else {
				gameplay.LevelComplete ();
			}
		}
	}
    public void ShowMap()
    {
        MMIcon.ShowItem();
    }
	void Next(){
		count++;
		if (count == Players.Length) {
			gameplay.LevelComplete ();
		} else {
			// Activates the next drop-off and hides this one.
			Players [count].SetActive (true);
			gameObject.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
