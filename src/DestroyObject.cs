using UnityEngine;

public class DestroyObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object 3 seconds after it starts.
		Invoke ("DestroyObjects",3);
	}
	private void DestroyObjects(){
		Destroy (gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
