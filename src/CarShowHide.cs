using UnityEngine;

/// <summary>
/// Toggles this object's minimap icon; MMIcon must be assigned or both methods throw.
/// </summary>
public class CarShowHide : MonoBehaviour {

    public bl_MiniMapItem MMIcon;
	// Use this for initialization
	void Start () {
	
	}

    public void Show()
    {
       MMIcon.ShowItem();
    }
    public void Hide()
    {
        MMIcon.HideItem();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
