using UnityEngine;

public class InitializeVungle : MonoBehaviour {

	// Set when a Vungle rewarded ad is played.
	public static bool rewardedAd;
}
