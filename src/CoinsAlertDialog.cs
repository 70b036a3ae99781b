using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells how many more coins a purchase needs.
/// </summary>
public class CoinsAlertDialog : MonoBehaviour {

	public static int requiredCoins;
	public Text descriptionLabel;

	// Set in Start: the caller sets requiredCoins after Instantiate, when Awake has already run.
	void Start () {
		descriptionLabel.text = "You need "+requiredCoins+" more coins";
	}

	public void okButtonClicked(){
		Destroy(transform.root.gameObject);
	}
}
