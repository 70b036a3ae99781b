/*
 * Opens the Play Store listing for androidURL when OnClick is invoked.
 */
using UnityEngine;

public class OpenUrlOnButtonClick : MonoBehaviour {

	public string appleId = null;
	public string androidURL = null;

	private void OnClick()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+androidURL);
	}
}
