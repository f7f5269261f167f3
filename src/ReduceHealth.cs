/*
 * Each frame sets a health bar's x scale to the AI's current over starting health; 30 of 120 gives
 * 0.25. At zero health the minimap icon is removed, and check lets EnemyCheck be reported only
 * once before deactivating.
 */
using UnityEngine;

public class ReduceHealth : MonoBehaviour {
	public Transform Scale;
	private Emerald_Animal_AI ai;
    public bl_MiniMapItem item;
	public GamePlay reduceonce;
	// Use this for initialization
    public bool check;
	void Start () {
		ai = GetComponent <Emerald_Animal_AI> ();
        check = true;
	}
	
	// Update is called once per frame
	void Update () {
		float val = (float)ai.currentHealth / ai.startingHealth;
		Scale.localScale = new Vector3 (val, Scale.localScale.y, Scale.localScale.z); 
		if (ai.currentHealth == 0) {
            item.DestroyItem(true);
          
            if (check)
            {
                check = false;
                reduceonce.EnemyCheck();
                gameObject.SetActive(false);
            }
            
		}

	}
}
