// Does Unity's part for the scripts: loads the placeholder scene, opens screens from their prefabs,
// runs frames on simulated time and sends button clicks, then prints what each job shows. Where a
// screen's caller is not in these files, the plainest call stands in its place.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each section prints a header and then drives one screen. Later sections depend on the saved
/// values and scene objects that earlier ones leave behind, so the order of the sections matters.
/// </summary>
static class Program {
	/// <summary>
	/// Instantiate activates the copy, so its Awake has run by the time this returns; its Start
	/// waits for the next frame.
	/// </summary>
	static GameObject Open(string prefab) { return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab)); }

	static void Say(string line) { Console.WriteLine(line); }

	/// <summary>
	/// SendMessage calls the named parameterless handler on each component of the object. The
	/// Run(0) that follows is one frame, because Math.Max lifts 0 frames to 1, so screens the
	/// handler opened get their Start.
	/// </summary>
	static void Click(GameObject screen, string handler) {
		Say("> " + handler);
		screen.SendMessage(handler);
		Frames.Run(0);
	}

	/// <summary>
	/// Destroyed objects compare equal to null and are dropped. activeSelf checks only the object's
	/// own flag, not its parents.
	/// </summary>
	static void Show(string what, params GameObject[] objects) {
		Say(what + " shown: " + string.Join(", ", objects.Where(o => o != null && o.activeSelf).Select(o => o.name)));
	}

	static int Main(string[] args) {
		// An argument must be a GameMode name such as KnockoutMode, or Enum.Parse throws; with no
		// argument the run uses VersusMode.
		UFE.gameMode = args.Length > 0 ? Enum.Parse<GameMode>(args[0]) : GameMode.VersusMode;
		// These are saved before the scene loads, so the header's Start in the frame below shows
		// 130.
		PlayerPrefs.SetString("PlayerName", "Hero");
		GameConstants.updateCoins(130);
		SceneManager.LoadScene("MainMenu");
		Frames.Run(0);

		Say("== 1. alert dialog");
		AlertDialogManager.descriptionText = "Welcome back";
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => Say("confirm handler ran");
		GameObject alert = Open("SubMenus/AlertDialog");
		AlertDialogManager dialog = alert.GetComponent<AlertDialogManager>();
		Say("'" + dialog.descriptionLabel.text + "', scale " + dialog.alertBoxBody.transform.localScale.x);
		// 0.6 s is 30 frames: 0.6 / 0.02 = 30, and subtracting 0.001 before the ceiling keeps it
		// at 30.
		Frames.Run(0.6f);
		Say("scale " + dialog.alertBoxBody.transform.localScale.x);
		Show("buttons", dialog.closeButton);
		Click(alert, "okButtonClicked");

		Say("== 2. tournament setup");
		GameModeManager.tournamentRandomTeamSelection();
		for (int i = 0; i < GameModeManager.tournamentTotalMatches; i++)
			Say(GameModeManager.tournamentMatchTitle(i) + ": " + GameModeManager.tornamentPlayingTeams[i] + ", skill " + GameModeManager.tournamentTeamsSkillLevelPercentage(i));
		GameModeManager.tournamentQuitAndResetStaticVariables();

		Say("== 8. tournament manager");
		// The second Open follows a scene load, which destroys every root object not marked as
		// kept, so it shows how the manager behaves across a reload.
		ControllerScript.isTorunament = true;
		Open("Managers/TournamentManager");
		SceneManager.LoadScene("MainMenu");
		Open("Managers/TournamentManager");

		Say("== 9. versus screen, " + UFE.gameMode);
		// The knockout mode screen, not in these files, picks the enemy of the match to play.
		UFEBridgeScript.instance.enemyIndex = UFEGameConstants.getKnockoutMatchNumber();
		GameObject versus = Open("SubMenus/VersusMenu");
		VersusMenuListener menu = versus.GetComponent<VersusMenuListener>();
		Frames.Run(0);
		Click(versus, "changeEnemyIndexUp");
		Click(versus, "changeEnemyIndexDown");
		Say(menu.player1Name.text + " vs " + menu.player2Name.text + ": health " + menu.ownhealth.value + " / " + menu.enemyHealth.value + ", power " + menu.ownGauge.value + " / " + menu.enemyGauge.value);
		Click(versus, "addHealth");
		Click(versus, "addPower");
		Say("health " + menu.ownhealth.value + ", power " + menu.ownGauge.value + ", coins " + GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsText.text);
		// Find matches an active object by name, and an instantiated coins dialog keeps its
		// prefab's name, so an open dialog is found here.
		GameObject coinsAlert = GameObject.Find("CoinsAlertDialog");
		Say(coinsAlert.GetComponent<CoinsAlertDialog>().descriptionLabel.text);
		Click(coinsAlert, "okButtonClicked");
		Click(versus, "nextMatchButtonClicked");

		Say("== 10. warm-up");
		GameObject player1 = GameObject.FindGameObjectWithTag("Player1"), player2 = GameObject.FindGameObjectWithTag("Player2");
		// second takes the values 1, 12, 23, 34 and 45. The first pass runs 1 s and each later
		// pass 11 s more, so the fighters are checked at those running totals.
		for (int second = 1; second <= 45; second += 11) {
			Frames.Run(second == 1 ? 1 : 11);
			Show(second + " s: fighters", player1, player2);
		}
		Say("fight running: " + UFE.isFightRunning);

		Say("== 3. knockout result");
		// The fight itself is not here: player 1 wins.
		if (UFE.isFightRunning) UFE.EndFight(1);
		// Find gives a true null when no menu is open, so ?? then opens the menu directly, as
		// modes other than KnockoutMode need.
		GameObject result = GameObject.Find("KnockoutMenu") ?? Open("SubMenus/KnockoutMenu");
		Frames.Run(0);
		KnockoutManager knockout = result.GetComponent<KnockoutManager>();
		Show("winner " + UFEBridgeScript.instance.winnerName + ", buttons", knockout.nextLevelBtn, knockout.quitBtn);
		Click(result, knockout.nextLevelBtn.activeSelf ? "playNextLevelBtnClicked" : "quitBtnClicked");
		Say("enemy index " + UFEBridgeScript.instance.enemyIndex + ", screen " + UFEBridgeScript.state);

		Say("== 4. knockout summary");
		KnockoutSummaryManager.descriptionText = "Knockout cleared";
		GameObject summary = Open("SubMenus/KnockoutSummary");
		Say("'" + summary.GetComponent<KnockoutSummaryManager>().descriptionLabel.text + "'");
		Click(summary, "okButtonClicked");

		Say("== 7. match sounds");
		// The football scene adds the joystick tagged MobileJoystick that the panel section looks
		// up.
		SceneManager.LoadScene("Football_Match");
		Frames.Run(0);
		Open("Managers/SoundEffectManager");
		Frames.Run(0);
		SoundEffectManager.instance.playBellSoundClip();
		SoundEffectManager.instance.playHeartBeatSound();
		SoundEffectManager.instance.playPlayerDeathSound();

		Say("== 5. more games panel");
		GameObject panelObject = Open("SubMenus/MoreGamesSlidingMenu");
		MoreGamesSlidingMenuManager panel = panelObject.GetComponent<MoreGamesSlidingMenuManager>();
		GameObject joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		Frames.Run(1);
		Click(panelObject, "knobArrowButtonClicked");
		Frames.Run(1);
		Show("timeScale " + Time.timeScale + ", panel at x " + panel.slidingBackground.transform.localPosition.x, joystick, panel.transparentBackgroudImage, panel.facebookButton, panel.rateUsButton);
		Click(panelObject, "rateusButtonClicked");
		Click(panelObject, "knobArrowButtonClicked");
		Show("timeScale " + Time.timeScale, joystick, panel.transparentBackgroudImage, panel.facebookButton, panel.rateUsButton);

		Say("== 6. store link");
		// No frame runs after this click, so only what OnClick does at once gets printed.
		Open("Buttons/MoreGamesButton").SendMessage("OnClick");
		return 0;
	}
}
