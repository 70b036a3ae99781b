/*
 * Copies the static descriptionText, which must be set before the prefab is created, into its
 * label; OK destroys the dialog root.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class KnockoutSummaryManager : MonoBehaviour {

	public Text descriptionLabel;
	public static string descriptionText;

	void Awake () {
		descriptionLabel.text = descriptionText;
	}

	public void closeButtonClicked(){
	}

	public void okButtonClicked(){
		Destroy(transform.root.gameObject);
	}

}
