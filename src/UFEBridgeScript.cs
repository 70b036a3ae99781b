/*
 * Links the menus to the fight engine. Awake makes this object the static instance, records the
 * main camera's starting pose and subscribes to UFE.OnGameEnds. The fighter selection methods
 * write the chosen characters into UFE.config and spawn models tagged Player1 at x = -2 and
 * Player2 at x = 2. fightMenuCalled starts the fight. When it ends, the static gameEnded handler
 * reaches the object through instance, records the winner's name and, in KnockoutMode, saves
 * progress and opens the result screen. Each screen comes from a Resources prefab, and the static
 * state names the one last opened.
 */
using UnityEngine;

/// <summary>
/// The menus' way into UFE: selects and places the fighters, starts the fight, takes its result and
/// opens the screens that follow.
/// </summary>
public class UFEBridgeScript : MonoBehaviour {

	public enum MenuState {
		MAIN_MENU,
		VERSUS_MENU,
		FIGHT,
		KNOCKOUT_RESULT,
		KNOCKOUT_MODE,
		MAP_MODE
	}
	public static UFEBridgeScript instance;
	public static MenuState state;
	public GameObject HeaderMenu;
	public int enemyIndex;
	public string enemyName;
	public string winnerName;
	Transform mainCamera;
	Vector3 cameraPosition;
	Quaternion cameraRotation;

	void Awake () {
		instance = this;
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		cameraPosition = mainCamera.position;
		cameraRotation = mainCamera.localRotation;
		// Removing before adding keeps exactly one subscription when Awake runs again, for example
		// after a scene reload. gameEnded is static, so each Awake hands over an equal delegate
		// and the removal matches it.
		UFE.OnGameEnds -= gameEnded;
		UFE.OnGameEnds += gameEnded;
	}

	public void setCameraToInitialPosition(){
		mainCamera.position = cameraPosition;
		mainCamera.localRotation = cameraRotation;
	}

	public void selectMyPlayer(){
		UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
		placeModel(UFE.config.player1Character, "Player1", -2);
	}

	public void InstantiateEnemy(){
		selectEnemy();
		enemyName = UFE.config.player2Character.characterName;
		// The previous enemy model is destroyed first, so only one Player2 stays in the scene. The
		// tag lookup finds active objects only.
		Destroy(GameObject.FindGameObjectWithTag("Player2"));
		placeModel(UFE.config.player2Character, "Player2", 2);
	}

	public void enemyChangeIndexUp(){
		// Wraps at the end: with 11 characters, index 10 goes to (10 + 1) % 11 = 0.
		enemyIndex = (enemyIndex + 1) % UFE.config.characters.Length;
		InstantiateEnemy();
	}

	public void enemyChangeIndexDown(){
		// Length is added before subtracting so that index 0 gives (0 + 11 - 1) % 11 = 10 rather
		// than -1.
		enemyIndex = (enemyIndex + UFE.config.characters.Length - 1) % UFE.config.characters.Length;
		InstantiateEnemy();
	}

	public void selectEnemy(){
		UFE.config.player2Character = UFE.config.characters[enemyIndex];
	}

	public void fightMenuCalled(){
		state = MenuState.FIGHT;
		UFE.StartFight();
	}

	public void GoToKnockoutModeScreen(){
		openScreen("Menus/KnockoutModeScreen", MenuState.KNOCKOUT_MODE);
	}

	public void GoToMapModeScreen(){
		openScreen("Menus/MapModeScreen", MenuState.MAP_MODE);
	}

	public void mainMenuCalled(){
		HeaderMenu.SetActive(true);
		openScreen("Menus/MainMenu", MenuState.MAIN_MENU);
	}

	static void gameEnded(int winner){
		// For player 2 this uses enemyName, which only InstantiateEnemy sets.
		instance.winnerName = winner == 1 ? GameConstants.getPlayerName() : instance.enemyName;
		if (UFE.gameMode == GameMode.KnockoutMode) {
			// A win moves on to the next enemy, which KnockoutManager's next level button then fights.
			if (winner == 1) {
				UFEGameConstants.setKnockoutMatchNumber(instance.enemyIndex + 1);
			}
			instance.openScreen("SubMenus/KnockoutMenu", MenuState.KNOCKOUT_RESULT);
		}
	}

	void openScreen(string prefab, MenuState menuState){
		state = menuState;
		Instantiate(Resources.Load(prefab));
	}

	void placeModel(CharacterInfoEditor.CharacterInfo character, string playerTag, float x){
		GameObject model = Instantiate(character.characterPrefab) as GameObject;
		model.tag = playerTag;
		model.transform.position = new Vector3(x,0,0);
	}
}
