// Stand-in for the third-person controller plug-in: no character is moved; only the flag that
// the scripts set is kept.
using UnityEngine;

namespace Invector.CharacterController {

	public class vThirdPersonController : MonoBehaviour {
		public bool Flying;
	}
}
