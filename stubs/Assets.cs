// Placeholder for the game's Unity assets (not the assets): the scene that LoadScene lays out, the
// characters and the Resources prefabs (inactive templates), holding just what the scripts look up.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class PlaceholderAssets {
	static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent == null) go.SetActive(false);
		else go.transform.parent = parent.transform;
		return go;
	}
	static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }
	static Text Label(GameObject parent, string name) { return Add<Text>(Obj(name, parent)); }
	static AudioSource Sound(GameObject go, string clip) {
		AudioSource source = Add<AudioSource>(go);
		source.clip = new AudioClip(clip);
		return source;
	}

	// A template stays out of the scene: no lookup finds it and no scene load removes it.
	static GameObject Template(GameObject go) {
		GameObject.all.Remove(go);
		foreach (Transform child in go.transform.children) Template(child.gameObject);
		return go;
	}

	internal static void LayOut(string scene) {
		var characters = new CharacterInfoEditor.CharacterInfo[11];
		for (int i = 0; i < characters.Length; i++) {
			GameObject model = Obj("Fighter" + i);
			Obj("mixamorig:HeadTop_End", model).transform.localPosition = new Vector3(0, 1.8f, 0);
			characters[i] = new CharacterInfoEditor.CharacterInfo { characterName = "Fighter " + i, lifePoints = 1000, maxGaugePoints = 1000, characterPrefab = Template(model) };
		}
		UFE.config.characters = characters;

		GameObject camera = Obj("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3(0, 2, -10);
		Add<Camera>(camera);
		Add<CutSceneCamera>(camera).enabled = false;
		GameObject header = Obj("Header", null, "Header");
		Add<HeaderMenuListener>(header).coinsText = Label(header, "Coins");
		GameObject ui = Obj("UI", null, "UI");
		Add<AdController>(ui);
		GameObject bridge = Obj("UFEBridge");
		Add<UFEBridgeScript>(bridge).HeaderMenu = header;
		GameObject music = Obj("BackgroundMusic");
		Add<BackgroundMusicController>(music);
		Sound(music, "MenuMusic");
		GameObject startPoint = Obj("StartPoint"), endPoint = Obj("EndPoint");
		endPoint.transform.position = new Vector3(0, 0, 20);
		foreach (GameObject go in new[] { camera, header, ui, bridge, music, Obj("Gate"), startPoint, endPoint })
			go.SetActive(true);
		if (scene == "Football_Match") Obj("Joystick", null, "MobileJoystick").SetActive(true);
	}

	internal static Object Prefab(string path) {
		if (!prefabs.TryGetValue(path, out GameObject prefab)) prefabs[path] = prefab = Template(Build(path));
		return prefab;
	}

	static GameObject Build(string path) {
		// An unknown path gives a blank object with no scripts, named after the text after its
		// last slash, whereas Unity's Resources.Load gives null.
		GameObject root = Obj(path.Substring(path.LastIndexOf('/') + 1));
		switch (path) {
		case "SubMenus/VersusMenu":
			VersusMenuListener versus = Add<VersusMenuListener>(root);
			versus.player1Name = Label(root, "Player1Name");
			versus.player2Name = Label(root, "Player2Name");
			versus.instruction = Obj("Instruction", root);
			versus.instructionText = Add<Text>(versus.instruction);
			versus.ownhealth = Add<Slider>(Obj("OwnHealth", root));
			versus.enemyHealth = Add<Slider>(Obj("EnemyHealth", root));
			versus.ownGauge = Add<Slider>(Obj("OwnPower", root));
			versus.enemyGauge = Add<Slider>(Obj("EnemyPower", root));
			break;
		case "SubMenus/WarmUpPlayersMenu":
			WarmUpPlayersMenuListener warmUp = Add<WarmUpPlayersMenuListener>(root);
			warmUp.player1Name = Label(Obj("Player1Panel", root), "Player1Name");
			warmUp.player2Name = Label(Obj("Player2Panel", root), "Player2Name");
			break;
		case "SubMenus/CoinsAlertDialog":
			Add<CoinsAlertDialog>(root).descriptionLabel = Label(root, "Description");
			break;
		case "SubMenus/KnockoutMenu":
			KnockoutManager knockout = Add<KnockoutManager>(root);
			knockout.resumeBtn = Obj("ResumeButton", root);
			knockout.quitBtn = Obj("QuitButton", root);
			knockout.nextLevelBtn = Obj("NextLevelButton", root);
			break;
		case "SubMenus/KnockoutSummary":
			Add<KnockoutSummaryManager>(root).descriptionLabel = Label(root, "Description");
			break;
		case "SubMenus/AlertDialog":
			AlertDialogManager alert = Add<AlertDialogManager>(root);
			alert.alertBoxBody = Obj("AlertBoxBody", root);
			alert.descriptionLabel = Label(alert.alertBoxBody, "Description");
			alert.closeButton = Obj("CloseButton", alert.alertBoxBody);
			break;
		case "SubMenus/MoreGamesSlidingMenu":
			MoreGamesSlidingMenuManager panel = Add<MoreGamesSlidingMenuManager>(root);
			panel.transparentBackgroudImage = Obj("DarkBackground", root);
			panel.slidingBackground = Obj("SlidingBackground", root);
			panel.facebookButton = Obj("FacebookButton", panel.slidingBackground);
			panel.rateUsButton = Obj("RateUsButton", panel.slidingBackground);
			break;
		case "Buttons/MoreGamesButton":
			Add<OpenUrlOnButtonClick>(root).androidURL = "com.example.moregames";
			break;
		case "Managers/SoundEffectManager":
			SoundEffectManager sounds = Add<SoundEffectManager>(root);
			Add<AudioSource>(root);
			sounds.crowdSoundBG = Sound(Obj("Crowd", root), "CrowdLoop");
			sounds.crowdCheeringVictory = Sound(Obj("Cheering", root), "CrowdCheering");
			sounds.heartBeatSound = Sound(Obj("HeartBeat", root), "HeartBeat");
			sounds.bellSoundClip = new AudioClip("Bell");
			sounds.deathSoundClip = new[] { new AudioClip("Death1"), new AudioClip("Death2") };
			break;
		case "Managers/TournamentManager":
			Add<TorunametManagerScript>(root);
			break;
		}
		// Other paths (the main menu, knockout and map mode screens) are blank: no script of theirs is here.
		return root;
	}
}
