// Stand-in for the animal AI plug-in: no animal thinks or moves; only the health and the weapon
// flag that the scripts read and set are kept.
using UnityEngine;

public class Emerald_Animal_AI : MonoBehaviour {
	public int currentHealth;
	public int startingHealth;
}

public class PlayerWeapon3rdPerson : MonoBehaviour {
	public bool Attack;
}
