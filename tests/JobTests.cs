/*
 * Tests drive the menu, match and warm-up scripts by loading scenes, instantiating prefabs from
 * Resources, firing their handlers with SendMessage and advancing simulated time with Frames.Run.
 * Each test then checks static state, component fields, scene lookups by name or tag, or text
 * captured from the console. The constructor resets the shared statics and reloads the menu scene,
 * so each test starts from a known state. Tests that compare destroyed objects use == null rather
 * than Assert.Null, because a destroyed Unity object compares equal to null while its reference is
 * still set.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state: one test at a time, each from a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	/// <summary>
	/// The tournament manager outlives scene loads, so it is destroyed here; otherwise its instance
	/// would carry into the next test alongside the cleared prefs and flags.
	/// </summary>
	public JobTests() {
		PlayerPrefs.DeleteAll();
		ControllerScript.isTorunament = false;
		if (TorunametManagerScript.instance != null) UnityEngine.Object.Destroy(TorunametManagerScript.instance.gameObject);
		UFE.gameMode = GameMode.VersusMode;
		SceneManager.LoadScene("Menu");
		Frames.Run(0);
	}

	static GameObject Open(string prefab) { return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab)); }

	/// <summary>
	/// The old writer is restored in finally so that a failing action cannot leave later output
	/// redirected into this buffer.
	/// </summary>
	static string Printed(Action action) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); } finally { Console.SetOut(console); }
		return printed.ToString();
	}

	/// <summary>
	/// SendMessage calls the named method on every component of the screen's object that defines
	/// it.
	/// </summary>
	static void Click(Component screen, string handler) { screen.gameObject.SendMessage(handler); }

	/// <summary>
	/// Run(0) is needed after opening: some effects of new objects show only once a frame runs, as
	/// in the sound test, where the menu music stops only after it.
	/// </summary>
	static VersusMenuListener OpenVersus() {
		VersusMenuListener versus = Open("SubMenus/VersusMenu").GetComponent<VersusMenuListener>();
		Frames.Run(0);
		return versus;
	}

	[Fact]
	public void AlertDialogPopsInAndOkRunsTheHandlerBeforeRemovingIt() {
		AlertDialogManager.descriptionText = "Hello";
		AlertDialogManager.enableCloseButton = false;
		GameObject alert = Open("SubMenus/AlertDialog");
		AlertDialogManager dialog = alert.GetComponent<AlertDialogManager>();
		Assert.Equal("Hello", dialog.descriptionLabel.text);
		Assert.True(dialog.closeButton == null);
		// The dialog body starts at zero scale and must reach 1 within 0.6 s.
		Assert.Equal(0, dialog.alertBoxBody.transform.localScale.x);
		Frames.Run(0.6f);
		Assert.Equal(1, dialog.alertBoxBody.transform.localScale.x, 3);
		bool openWhenHandled = false;
		// The handler records whether the alert still exists when it runs, which proves it is
		// called before the dialog is removed.
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => openWhenHandled = alert != null;
		alert.SendMessage("okButtonClicked");
		Assert.True(openWhenHandled);
		Assert.True(alert == null);

		// OK and close each clear the handler, so OK on the next dialog runs none.
		openWhenHandled = false;
		alert = Open("SubMenus/AlertDialog");
		alert.SendMessage("okButtonClicked");
		Assert.False(openWhenHandled);
		// This handler is added after the previous OK, so only the close button can clear it; the
		// OK on the fourth dialog then shows that it did.
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => openWhenHandled = true;
		AlertDialogManager.enableCloseButton = true;
		alert = Open("SubMenus/AlertDialog");
		Assert.True(alert.GetComponent<AlertDialogManager>().closeButton != null);
		alert.SendMessage("closeButtonClicked");
		Assert.True(alert == null);
		Open("SubMenus/AlertDialog").SendMessage("okButtonClicked");
		Assert.False(openWhenHandled);
	}

	[Fact]
	public void TournamentSetupDrawsDistinctOpponentsButNotThePlayersTeam() {
		Assert.Equal(new[] { "Qualifying", "First Round", "Semi Final", "Final" }, Enumerable.Range(0, 4).Select(GameModeManager.tournamentMatchTitle));
		for (int round = 0; round < 4; round++)
			Assert.InRange(int.Parse(GameModeManager.tournamentTeamsSkillLevelPercentage(round).TrimEnd('%')), 60 + 10 * round, 68 + 10 * round);
		// The draw is repeated 20 times because it is random; each time it must give four
		// different teams, never the player's team1, and reset must empty the list and zero the
		// match number.
		for (int draw = 0; draw < 20; draw++) {
			GameModeManager.tournamentMatchNumber = 2;
			GameModeManager.tournamentRandomTeamSelection();
			string[] drawn = GameModeManager.tornamentPlayingTeams.Cast<string>().ToArray();
			Assert.Equal(4, drawn.Distinct().Count());
			Assert.DoesNotContain(ControllerScript.team1, drawn);
			GameModeManager.tournamentQuitAndResetStaticVariables();
			Assert.True(GameModeManager.tornamentPlayingTeams.Count == 0 && GameModeManager.tournamentMatchNumber == 0);
		}
	}

	[Theory]
	[InlineData(2, 1, false, true)]
	[InlineData(1, 3, true, false)]
	[InlineData(1, 4, false, true)]
	public void KnockoutResultButtonsFollowTheFightAndLeadOn(int winner, int enemy, bool nextLevel, bool quit) {
		UFE.gameMode = GameMode.KnockoutMode;
		UFEBridgeScript.instance.enemyIndex = enemy;
		UFEBridgeScript.instance.InstantiateEnemy();
		UFE.EndFight(winner);
		Frames.Run(0);
		GameObject result = GameObject.Find("KnockoutMenu");
		KnockoutManager buttons = result.GetComponent<KnockoutManager>();
		Assert.Equal(nextLevel, buttons.nextLevelBtn.activeSelf);
		Assert.Equal(quit, buttons.quitBtn.activeSelf);
		Assert.Equal(winner == 1 ? enemy + 1 : 1, UFEGameConstants.getKnockoutMatchNumber());
		if (nextLevel) {
			result.SendMessage("playNextLevelBtnClicked");
			Assert.Equal(enemy + 1, UFEBridgeScript.instance.enemyIndex);
			Assert.NotNull(GameObject.Find("KnockoutModeScreen"));
		} else {
			// The header is hidden first so that the assertion shows quitting turns it back on.
			UFEBridgeScript.instance.HeaderMenu.SetActive(false);
			result.SendMessage("quitBtnClicked");
			Assert.True(UFEBridgeScript.instance.HeaderMenu.activeSelf);
			Assert.Equal(UFEBridgeScript.MenuState.MAIN_MENU, UFEBridgeScript.state);
			Assert.True(result == null);
		}
	}

	[Fact]
	public void KnockoutSummaryShowsItsTextUntilOk() {
		KnockoutSummaryManager.descriptionText = "All four beaten";
		GameObject summary = Open("SubMenus/KnockoutSummary");
		Assert.Equal("All four beaten", summary.GetComponent<KnockoutSummaryManager>().descriptionLabel.text);
		summary.SendMessage("okButtonClicked");
		Assert.True(summary == null);
	}

	/// <summary>
	/// The knob click stops time, yet the buttons appear between 0.5 s and 0.8 s later, so the
	/// slide keeps running while timeScale is 0.
	/// </summary>
	[Fact]
	public void SlidingPanelPausesTheMatchAndShowsItsButtonsWhenTheSlideEnds() {
		SceneManager.LoadScene("Football_Match");
		GameObject panelObject = Open("SubMenus/MoreGamesSlidingMenu");
		MoreGamesSlidingMenuManager panel = panelObject.GetComponent<MoreGamesSlidingMenuManager>();
		Frames.Run(1);
		panelObject.SendMessage("knobArrowButtonClicked");
		Assert.Equal(0, Time.timeScale);
		Assert.True(panel.transparentBackgroudImage.activeSelf);
		Assert.Null(GameObject.FindGameObjectWithTag("MobileJoystick"));
		Frames.Run(0.5f);
		Assert.False(panel.rateUsButton.activeSelf);
		Frames.Run(0.3f);
		Assert.True(panel.rateUsButton.activeSelf && panel.facebookButton.activeSelf);
		Assert.Contains("details?id=com.example.sportsapp", Printed(() => panelObject.SendMessage("rateusButtonClicked")));
		Assert.Equal(1, PlayerPrefs.GetInt("HasUserRatedApp"));
		panelObject.SendMessage("knobArrowButtonClicked");
		Assert.Equal(1, Time.timeScale);
		Assert.False(panel.transparentBackgroudImage.activeSelf || panel.rateUsButton.activeSelf);
		Assert.NotNull(GameObject.FindGameObjectWithTag("MobileJoystick"));
	}

	[Fact]
	public void StoreLinkOpensTheAndroidPage() {
		Assert.Contains("details?id=com.example.moregames", Printed(() => Open("Buttons/MoreGamesButton").SendMessage("OnClick")));
	}

	[Fact]
	public void MatchSoundsReplaceTheMenuMusicAndPlayOnlyWhileSoundIsOn() {
		AudioSource music = BackgroundMusicController.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		GameObject sounds = Open("Managers/SoundEffectManager");
		Frames.Run(0);
		Assert.False(music.isPlaying);
		Assert.True(SoundEffectManager.instance.crowdSoundBG.isPlaying);
		GameObject second = Open("Managers/SoundEffectManager");
		// A second manager is destroyed at once, and the instance stays the first object.
		Assert.True(second == null && SoundEffectManager.instance.gameObject == sounds);
		Action playAll = () => {
			SoundEffectManager.instance.playBellSoundClip();
			SoundEffectManager.instance.playHeartBeatSound();
			SoundEffectManager.instance.playPlayerDeathSound();
		};
		// The three calls must print, in this order, a one-shot bell, heartbeat, crowd cheering
		// and a one-shot death sound.
		Assert.Matches("once Bell(.|\n)*play HeartBeat(.|\n)*play CrowdCheering(.|\n)*once Death", Printed(playAll));

		PlayerPrefs.SetInt("SoundOn", 0);
		SceneManager.LoadScene("Football_Match");
		// This checks only for "play" lines; the one-shot lines matched above contain "once", not
		// that word.
		Assert.DoesNotContain("play", Printed(() => { Open("Managers/SoundEffectManager"); Frames.Run(0); playAll(); }));
	}

	[Fact]
	public void TournamentManagerDrawsNewOpponentsAndOutlivesSceneLoads() {
		// The tournament flag is still false here, so the manager removes itself at once.
		Assert.True(Open("Managers/TournamentManager") == null);
		ControllerScript.isTorunament = true;
		GameObject manager = Open("Managers/TournamentManager");
		int[] drawn = new int[8];
		drawn[0] = ControllerScript.team2;
		SceneManager.LoadScene("Menu");
		Assert.True(Open("Managers/TournamentManager") == null);
		Assert.True(TorunametManagerScript.instance.gameObject == manager);
		// The team drawn on creation plus seven more draws must cover 1 to 8 exactly once, so no
		// team repeats across eight draws.
		for (int draw = 1; draw < drawn.Length; draw++) {
			TorunametManagerScript.instance.selectRandomTeamsForTournament();
			drawn[draw] = ControllerScript.team2;
		}
		Assert.Equal(Enumerable.Range(1, 8), drawn.OrderBy(index => index));
	}

	[Theory]
	[InlineData(GameMode.VersusMode, 0, 1, 1000, UFEBridgeScript.MenuState.MAIN_MENU)]
	[InlineData(GameMode.KnockoutMode, 0, 3, 1900, UFEBridgeScript.MenuState.KNOCKOUT_MODE)]
	[InlineData(GameMode.MapMode, 22, 5, 3640, UFEBridgeScript.MenuState.MAP_MODE)]
	[InlineData(GameMode.MapMode, 23, 1, 3760, UFEBridgeScript.MenuState.MAP_MODE)]
	public void VersusEnemyAndBackFollowTheMode(GameMode mode, int mapLevel, int enemy, float enemyHealth, UFEBridgeScript.MenuState back) {
		UFE.gameMode = mode;
		GameConstants.MapLevelNo = mapLevel;
		UFEGameConstants.setKnockoutMatchNumber(2);
		UFEBridgeScript.instance.enemyIndex = 3;
		VersusMenuListener versus = OpenVersus();
		Assert.Equal(enemy, UFEBridgeScript.instance.enemyIndex);
		Assert.Equal("Player", versus.player1Name.text);
		Assert.Equal("Fighter " + enemy, versus.player2Name.text);
		Assert.Equal(enemyHealth / 5000f, versus.enemyHealth.value, 4);
		Click(versus, "backButtonClicked");
		Assert.Equal(back, UFEBridgeScript.state);
		Assert.True(versus == null);
		Assert.Null(GameObject.FindGameObjectWithTag("Player1"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player2"));
	}

	[Fact]
	public void VersusScreenSellsUpgradesForCoins() {
		// From the assertions, 1500 health shows as 0.3, and one health plus one power upgrade
		// cost 150 of the 170 coins. The failing second health buy, with 20 coins left and 30
		// missing, puts health at 50 and power at 100.
		GameConstants.setHealth(0, 1500);
		GameConstants.updateCoins(170);
		VersusMenuListener versus = OpenVersus();
		Assert.Equal(0.3f, versus.ownhealth.value, 4);
		Click(versus, "addHealth");
		Click(versus, "addPower");
		Assert.Equal(1600, GameConstants.getHealth(0));
		Assert.Equal(1020, GameConstants.getStamina(0));
		Assert.Equal(20, GameConstants.getCoins());
		Assert.Equal("20", GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().coinsText.text);
		Assert.Equal(0.32f, versus.ownhealth.value, 4);

		Click(versus, "addHealth");
		Frames.Run(0);
		Assert.Equal("You need 30 more coins", GameObject.Find("CoinsAlertDialog").GetComponent<CoinsAlertDialog>().descriptionLabel.text);
		Assert.Equal(1600, GameConstants.getHealth(0));
		Assert.Equal(20, GameConstants.getCoins());

		GameObject.Find("CoinsAlertDialog").SendMessage("okButtonClicked");
		GameConstants.updateCoins(1000);
		// With the health slider full, another purchase takes no coins and opens no alert.
		versus.ownhealth.value = 1;
		Click(versus, "addHealth");
		Assert.Equal(1000, GameConstants.getCoins());
		Assert.Null(GameObject.Find("CoinsAlertDialog"));
	}

	[Fact]
	public void VersusEnemyChoiceWrapsRound() {
		// Versus mode opens on fighter 1, as the first theory row shows, so two steps down go 1,
		// 0, 10 and one step up wraps 10 back to 0.
		VersusMenuListener versus = OpenVersus();
		GameObject firstEnemy = GameObject.FindGameObjectWithTag("Player2");
		Click(versus, "changeEnemyIndexDown");
		Click(versus, "changeEnemyIndexDown");
		Assert.Equal("Fighter 10", versus.player2Name.text);
		Click(versus, "changeEnemyIndexUp");
		Assert.Equal("Fighter 0", versus.player2Name.text);
		Assert.True(firstEnemy == null);
	}

	[Theory]
	[InlineData(GameMode.VersusMode, true)]
	[InlineData(GameMode.StoryMode, true)]
	[InlineData(GameMode.VersusMode, false)]
	public void WarmUpRunsItsTimelineThenStartsTheFight(GameMode mode, bool withAds) {
		UFE.gameMode = mode;
		// Without the object tagged UI, the printed output has no ads state line.
		if (!withAds) UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("UI"));
		VersusMenuListener versus = OpenVersus();
		Click(versus, "nextMatchButtonClicked");
		Assert.True(versus == null);
		GameObject player1 = GameObject.FindGameObjectWithTag("Player1"), player2 = GameObject.FindGameObjectWithTag("Player2");
		Camera camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		Frames.Run(0.5f);
		Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf || player2.activeSelf);
		Assert.True(WarmUpPlayersMenuListener.Share.Player1run && camera.GetComponent<CutSceneCamera>().enabled);
		Assert.NotEqual(0, camera.transform.localRotation.eulerAngles.x);
		Frames.Run(3);
		Assert.False(WarmUpPlayersMenuListener.Share.Player1run);
		Assert.Equal(15, player1.transform.localPosition.z, 0);
		Frames.Run(3);
		Assert.Equal(20, player1.transform.localPosition.z, 3);
		Frames.Run(16);
		Assert.True(player2.activeSelf && !player1.activeSelf && WarmUpPlayersMenuListener.Share.Player2run);
		Frames.Run(21.8f);
		Assert.NotNull(GameObject.Find("WarmUpPlayersMenu"));
		string printed = Printed(() => Frames.Run(0.2f));
		Assert.Equal(withAds, printed.Contains("ads: state OnPlaying"));
		Assert.Equal(mode != GameMode.StoryMode, printed.Contains("fight: "));
		Assert.Equal(mode == GameMode.StoryMode, printed.Contains("story mode: opening screen"));
		Assert.False(camera.GetComponent<CutSceneCamera>().enabled);
		Assert.Equal(20, camera.fieldOfView);
		Assert.True(player1 == null && player2 == null && GameObject.Find("WarmUpPlayersMenu") == null);
		// Reopening the versus screen must set the camera tilt back to 0.
		OpenVersus();
		Assert.Equal(0, camera.transform.localRotation.eulerAngles.x);
	}
}
