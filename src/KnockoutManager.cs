/*
 * Sets up the knockout result panel and routes its buttons through the bridge singleton. A loss
 * hides Next; a win shows Next and hides Quit unless enemyIndex is 4, in which case only Quit is
 * shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class KnockoutManager : MonoBehaviour {
	public GameObject resumeBtn;
	public GameObject quitBtn;
	public GameObject nextLevelBtn;

	// Use this for initialization
	void Start () {
		if (UFEBridgeScript.instance.winnerName != GameConstants.getPlayerName()) {
			nextLevelBtn.SetActive(false);
		} else if(UFEBridgeScript.instance.enemyIndex != 4){
			nextLevelBtn.SetActive(true);
			quitBtn.SetActive(false);
		}else{
			nextLevelBtn.SetActive(false);
			quitBtn.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void restartBtnClicked()
	{

	}
	public void playNextLevelBtnClicked()
	{
		// The next enemy is taken from the stored knockout match number before the knockout screen
		// is reopened.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber();
		UFEBridgeScript.instance.GoToKnockoutModeScreen();
	}
	public void quitBtnClicked()
	{
		UFEBridgeScript.instance.mainMenuCalled();
		Destroy(transform.root.gameObject);
	}
}
