// Stand-in for the ad service (not the service): the constants and the controller that the warm-up
// calls; each call prints what it does.
using UnityEngine;

public class AdConstants {
	public static int shouldBannerShowInMatch = 1;
	public enum States { OnPlaying }
	public static States currentState;
}

public class AdController : MonoBehaviour {
	public void HideBannerAd() { Debug.Log("ads: banner hidden"); }
	public void ChangeState() { Debug.Log("ads: state " + AdConstants.currentState); }
}
