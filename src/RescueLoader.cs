/*
 * Start raises the Resc flag matching count (0–3) on the level info. When the player enters,
 * GamePlay.EnablePlayer shows a helper, the icon is removed, and the destination's RescueCheck is
 * activated with its icon shown. This pickup then switches itself off.
 */
using UnityEngine;

public class RescueLoader : MonoBehaviour {
	public int count;
	public GameObject destiny;
	public GamePlay gameplay;
    public bl_MiniMapItem MMIcon;
    // Use this for initialization
    void Start () {
		if (count == 0) {
			gameplay.LevelInfo.Resc1 = true;
		} else if (count == 1) {
			gameplay.LevelInfo.Resc2 = true;
		} else if (count == 2) {
			gameplay.LevelInfo.Resc3 = true;
		} else if (count ==3) {
			gameplay.LevelInfo.Resc4 = true;
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="Player") {
			gameplay.EnablePlayer ();
            MMIcon.DestroyItem(true);
            destiny.SetActive (true);
			destiny.GetComponent <RescueCheck> ().ShowMap ();
			gameObject.SetActive(false);
		}
	}
	public void Wait(){
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
