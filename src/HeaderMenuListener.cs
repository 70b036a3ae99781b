using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The header over the menus; shows the coin total.
/// </summary>
public class HeaderMenuListener : MonoBehaviour {

	public Text coinsText;

	void Start () {
		updateCoins();
	}

	public void updateCoins(){
		coinsText.text = string.Empty+GameConstants.getCoins();
	}
}
