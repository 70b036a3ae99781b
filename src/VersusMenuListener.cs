/*
 * Builds the pre-match versus screen. It picks the enemy index from the game mode, has the bridge
 * create both fighters, applies the player's saved stats and sets enemy life from the mode and
 * level. Sliders show life out of 5000 and gauge out of 2000. The add buttons spend coins to raise
 * and save the player's stats; the back button returns to the mode's screen and removes both
 * fighters.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class VersusMenuListener : MonoBehaviour {

	public Text player1Name;
	public Text player2Name;
	public GameObject instruction;
	public Text instructionText;
	public CharacterInfoEditor.CharacterInfo myInfo;
	public Slider ownhealth;
	public Slider enemyHealth;
	public Slider ownGauge;
	public Slider enemyGauge;

	void Awake(){
		player1Name.text = GameConstants.getTempPlayerName();
		UFEBridgeScript.instance.setCameraToInitialPosition();
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
		if (UFE.gameMode == GameMode.KnockoutMode) {
			UFEBridgeScript.instance.enemyIndex = UFEBridgeScript.instance.enemyIndex;
		} else if(UFE.gameMode == GameMode.MapMode) {
			// Map levels cycle through enemies by level mod 11, so level 13 gives 2; a zero result
			// (level 11, 22, and so on) becomes 5.
			UFEBridgeScript.instance.enemyIndex = GameConstants.MapLevelNo % 11;
			if (UFEBridgeScript.instance.enemyIndex == 0) {
				UFEBridgeScript.instance.enemyIndex = 5;
			}
			Debug.Log("Enemy Index:"+UFEBridgeScript.instance.enemyIndex);
		}
		else{
			// Other modes always start against enemy 1.
			UFEBridgeScript.instance.enemyIndex = 1 ;
		}
		// Cleared before the bridge calls below; the lines after those calls read
		// player1Character, so the calls must set it again.
		UFE.config.player1Character = null;
		UFE.config.player2Character = null;
		UFEBridgeScript.instance.selectMyPlayer();
		UFEBridgeScript.instance.InstantiateEnemy();
		player2Name.text = UFEBridgeScript.instance.enemyName;
		// The current player's saved health and stamina override the character's defaults.
		UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
		UFE.config.player1Character.maxGaugePoints = GameConstants.getStamina(GameConstants.getCurrentPlayer());
		if (UFE.gameMode != GameMode.KnockoutMode && UFE.gameMode != GameMode.MapMode) {
			instructionText.text = "VERSUS MENU";
		}
		myInfo = UFE.config.player1Character;
		ownhealth.value = myInfo.lifePoints/5000f;
		ownGauge.value = myInfo.maxGaugePoints/2000f;
		// For enemy 
		if (UFE.gameMode == GameMode.MapMode) {
			// Enemy life grows with the map level; level 5 gives 1000 + 600 = 1600, a slider value
			// of 0.32.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + 120 * GameConstants.MapLevelNo;
		} else if (UFE.gameMode == GameMode.KnockoutMode) {
			// Knockout enemies gain 300 life per round; match number 2 gives 1000 + 900 = 1900.
			UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 1000 + 300 * (UFEGameConstants.getKnockoutMatchNumber() + 1);
		}
		enemyHealth.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints/5000f;
		enemyGauge.value = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints/2000f;
	}
		
	public void backButtonClicked(){
		Debug.Log("/////////////////////backButtonClicked");
		if (UFE.gameMode == GameMode.VersusMode) {
			UFEBridgeScript.instance.mainMenuCalled();
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}
		else if (UFE.gameMode == GameMode.KnockoutMode) {
			UFEBridgeScript.instance.GoToKnockoutModeScreen();
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}
		else if (UFE.gameMode == GameMode.MapMode) {
			UFEBridgeScript.instance.GoToMapModeScreen();
			Destroy(GameObject.FindGameObjectWithTag("Player1"));
			Destroy(GameObject.FindGameObjectWithTag("Player2"));
		}
		// The menu itself is destroyed in every mode, even when none of the branches above
		// matched.
		Destroy(transform.root.gameObject);
	}

	public void nextMatchButtonClicked(){
		Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
		Destroy(transform.root.gameObject);
	}

	public void changeEnemyIndexUp()
	{
		UFEBridgeScript.instance.enemyChangeIndexUp();	
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}

	public void changeEnemyIndexDown()
	{
		UFEBridgeScript.instance.enemyChangeIndexDown();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	
	private void randomEnemyCountry()
	{
		int index = UnityEngine.Random.Range(1,ControllerScript.getArrayOfTeams().Length);
	}
	public void addHealth()
	{
		if (ownhealth.value >= 1) {
			return;
		}
		// Each purchase costs 50 coins for 100 life. The new value is saved for the current player
		// and the header coin display is refreshed.
		if (GameConstants.getCoins() >= 50 && UFE.config.player1Character.lifePoints < 5000) {
			UFE.config.player1Character.lifePoints += 100;
			GameConstants.setHealth(GameConstants.getCurrentPlayer(),UFE.config.player1Character.lifePoints);
			GameConstants.updateCoins(GameConstants.getCoins() - 50);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			ownhealth.value = myInfo.lifePoints/5000f;
		}else {
			// Otherwise the coin alert opens with the shortfall; for example, 30 coins gives
			// requiredCoins 20.
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			CoinsAlertDialog.requiredCoins = 50 - GameConstants.getCoins();				
		}
	}
	public void addPower()
	{
		if (ownGauge.value >= 1) {
			return;
		}
		if( GameConstants.getCoins() >= 100 && UFE.config.player1Character.maxGaugePoints < 2000)
		{
			// Each power purchase costs 100 coins for 20 gauge points, up to 2000.
			UFE.config.player1Character.maxGaugePoints += 20;
			GameConstants.setStamina(GameConstants.getCurrentPlayer(),UFE.config.player1Character.maxGaugePoints);
			GameConstants.updateCoins(GameConstants.getCoins() - 100);
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
			ownGauge.value = myInfo.maxGaugePoints/2000f;
		}else{
			Instantiate(Resources.Load("SubMenus/CoinsAlertDialog"));
			CoinsAlertDialog.requiredCoins = 100 - GameConstants.getCoins();				
		}
	}
}
