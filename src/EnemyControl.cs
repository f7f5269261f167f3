/*
 * Moves a melee opponent toward the Player-tagged object. Each frame it measures the distance to
 * the player and chases with the NavMeshAgent while that distance is between DistanceToStop and
 * DistanceToFollow. Within DistanceToStop it stops running, faces the player and starts a punch or
 * kick. Check gates attacks so a new one starts only after Resume clears the last. PlayerHealths
 * reads and clears the punch and kick flags set here.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour {
	public Transform player;
	public float DistanceToFollow = 50;
	public float DistanceToStop = 4;
	public float PlayerDistance;
	public float RotatonDamping;
	public float speed;
	public NavMeshAgent agent;
	public bool punch;
    public AudioSource Punch;
    public AudioSource Kick;
    public bool kick;
	public bool Check;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent> ();
		Check = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (player == null)
        {
            // The player is looked up lazily, so distance checks start on the frame after it is
            // found.
            player = GameObject.FindWithTag("Player").transform;
        }
        


        // Find the distance between the player and the enemy.
        else
        {
            PlayerDistance = Vector3.Distance(player.position, transform.position);

            if (PlayerDistance < DistanceToFollow)
            {   
                if (PlayerDistance > DistanceToStop)
                {
                    LookAtRotation();
                    Chase();
                }
                else
                {   
                    // On an Enemy-tagged object, turning stops once Enemy's death sequence clears
                    // EnemyContol; objects with other tags always keep turning.
                    if(gameObject.tag == "Enemy")
                    {
                        if (gameObject.GetComponent<Enemy>().EnemyContol)
                        {
                            LookAtRotation();
                        }
                    }
                    else
                    {
                        LookAtRotation();
                    }
                    
                    GetComponent<Animator>().SetBool("Run", false);
                    bool hit = GetComponent<Animator>().GetBool("Hit");
                    // No new attack starts while one is pending or while Enemy's hit reaction
                    // holds the animator's Hit flag.
                    if (Check && !hit)
                    {
                        HitPlayer();

                    }
                }
            }
            else
            {
                // Player has managed to get away.
                LookAtRotation();

                GetComponent<Animator>().SetBool("Run", false);

            }
            
        }
    }
	public void LookAtRotation(){
		Quaternion rotation = Quaternion.LookRotation (player.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * RotatonDamping);
	}
	public void HitPlayer(){
		Check = false;
		// Range(0, 10) yields 0–9, so values 6–9 (four of ten) punch and 0–5 (six of ten) kick.
		int val = Random.Range (0, 10);
		if (val > 5) {
			GetComponent <Animator>().SetBool ("Punch", true);
			punch = true;
		} else {
			GetComponent <Animator>().SetBool ("Kick", true);
			kick = true;
		}
		Invoke ("Resume", 0.5f);
	}
	public void Resume(){
		GetComponent <Animator>().SetBool ("Punch", false);
		GetComponent <Animator>().SetBool ("Kick", false);
		Check = true;
	}
	public void Chase(){
		agent.SetDestination (player.position);
		GetComponent<Animator>().SetBool("Run",true);
	}
}
