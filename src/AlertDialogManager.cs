/*
 * Shows a modal alert whose text and close-button visibility come from static fields set before
 * the dialog prefab is created. Awake reads those fields once. Each button destroys the whole
 * dialog root and clears the static confirm event, so a handler from one dialog never fires for
 * the next.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour {

	public static string coinText;
	public static bool enableCloseButton = false;

	public Text descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;	
	public static bool shouldShowCoinWidget = false;
	public static string descriptionText = null;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	void Awake () {
		if (!enableCloseButton) {
			Destroy(closeButton);
		}
		descriptionLabel.text = descriptionText;
		// Scales the box up from zero with a bounce; ignoretimescale keeps it animating even while
		// the game is paused.
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f, "ignoretimescale",true, "EaseType", "easeOutBounce"));
	}
		
	public void closeButtonClicked(){
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked(){
		Debug.Log("ok button taped on alertbox");
		if(AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		AlertDialogConfirmButtonClicked = null;
		Destroy(transform.root.gameObject);
	}

}
