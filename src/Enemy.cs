using UnityEngine;

/// <summary>
/// Counts hits in count; when count reaches TotalCount the enemy dies and is removed 3.5 seconds
/// later.
/// </summary>
public class Enemy : MonoBehaviour {

	public int TotalCount = 4;
	public int count;
	private int handledCount;
	public AudioSource Hit;
    public bl_MiniMapItem MMIcon;
    public bool EnemyContol;
    // Use this for initialization
    void Start () {
		count = 0;
		handledCount = 0;
        EnemyContol = true;
	}
	
	// Update is called once per frame
	void Update () {
		// handledCount holds the last count handled, so each new hit plays the hit reaction once;
		// count above handledCount means a hit not yet shown.
		if (count > handledCount) {
            if (count >= TotalCount)
            {
                DeadCall();
            }
            else
            {
                CountVal();
            }

            
			
		}
	}
	private void CountVal(){
		GetComponent <Animator> ().SetBool ("Hit",true);
		Hit.Play ();
		// Marks this hit as handled so the reaction is not replayed every frame.
		handledCount = count;
		        
		// Clears the Hit flag after half a second so the next hit can replay it.
		Invoke ("CancelCount",0.5f);
	}
    private void DeadCall()
    {
        GetComponent<Animator>().SetBool("Dead", true);
        // EnemyContol false stops EnemyControl from turning this enemy toward the player while it
        // dies.
        EnemyContol = false;
        Invoke("DestroyObject", 3.5f);
    }
    private void DestroyObject()
    {
        // The minimap icon is removed before the object so no icon is left behind.
        MMIcon.DestroyItem(true);
        Destroy(gameObject);
    }
	private void  CancelCount(){
		GetComponent <Animator> ().SetBool ("Hit",false);
	}
}
