/*
 * Slides a menu panel in and out with iTween and pauses the game while it is open. Opening sets
 * Time.timeScale to 0, shows a dim backdrop and reveals the extra buttons only once the slide
 * finishes. Closing restores the time scale and hides those buttons. The joystick is looked up and
 * toggled only in the Football_Match scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MoreGamesSlidingMenuManager : MonoBehaviour
{
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;
	
	private bool isMenuOpen = false;
	
	private GameObject joystick;
	
	void Awake()
	{
		Debug.Log("--->>> "+Application.loadedLevelName);
		if (Application.loadedLevelName.Equals("Football_Match")) {
			// In other scenes joystick stays null, so every later use is guarded by the same scene
			// check.
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		}
		
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		// Starting closed also resets Time.timeScale to 1.
		closeSlidingMenu(true);
	}

	void Start ()
	{
	
	}

	public void knobArrowButtonClicked()
	{
		if (isMenuOpen)
			closeSlidingMenu(true);
		else
			openSlidingMenu(true);
	}

	public void facebookButtonClicked()
	{
	}

	public void rateusButtonClicked()
	{
		ControllerScript.hasUserRatedApp();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sportsapp");
	}

	private void openSlidingMenu(bool animated)
	{
		// The tween below sets ignoretimescale, so it still runs with time frozen; its oncomplete
		// calls displayOtherButtons on this object.
		Time.timeScale = 0;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive(true);
		float timer = 0.7f;
		if (!animated)
			timer = 0f;
		iTween.MoveTo(slidingBackground,iTween.Hash("x",28.18f,"y",0,"z",0,"Time",timer,"isLocal",true,"EaseType","easeOutBounce","oncomplete","displayOtherButtons","oncompletetarget",this.gameObject,"ignoretimescale",true));
		
		if (Application.loadedLevelName.Equals("Football_Match")) {
			joystick.SetActive(false);
		}
	}

	private void closeSlidingMenu(bool animated)
	{
		Time.timeScale = 1;
		isMenuOpen = false;
		transparentBackgroudImage.SetActive(false);
		// These buttons are shown again only by displayOtherButtons, so they never appear while
		// the panel is sliding.
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		float timer = 0.7f;
		if (!animated)
			timer = 0f;
		iTween.MoveTo(slidingBackground,iTween.Hash("x",-334.9f,"y",0,"z",0,"Time",timer,"isLocal",true,"EaseType","easeOutBounce","ignoretimescale",true));
		
		if (Application.loadedLevelName.Equals("Football_Match")) {
			joystick.SetActive(true);
		}
	}
	private void displayOtherButtons()
	{
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);
		// Pops each button in from zero scale, also independent of the paused time scale.
		iTween.ScaleFrom(facebookButton,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"isLocal",true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"isLocal",true,"ignoretimescale",true));
	}

	void onDestroy()
	{
		if (Application.loadedLevelName.Equals("Football_Match")) {
			joystick.SetActive(true);
		}
	}
}
