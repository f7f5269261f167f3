using UnityEngine;

/// <summary>
/// Kill scene of a character: EnablePlayer shows Player while the main camera and the controls are
/// off, and DisablePlayer hides it again when they come back.
/// </summary>
public class EstablishStat : MonoBehaviour {

	public GameObject Player;

	public void EnablePlayer(){
		Player.SetActive (true);
	}
	public void DisablePlayer(){
		Player.SetActive (false);
	}
}
