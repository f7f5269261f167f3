// Stand-in for the minimap plug-in: no map is drawn. An item keeps its icon's state, "shown",
// "hidden" or "removed", where a run can read it.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour {
}

public class bl_MiniMapItem : MonoBehaviour {
	public string state = "shown";

	public void ShowItem () {
		state = "shown";
	}
	public void HideItem () {
		state = "hidden";
	}
	public void DestroyItem (bool immediate) {
		state = "removed";
	}
}
