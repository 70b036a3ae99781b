// Stand-in for UFE, the fighting engine (not the engine): game modes, character data and config, and
// a fight that only starts and ends: the host ends it with EndFight(winner).
using System;
using UnityEngine;

public enum GameMode { VersusMode, StoryMode, KnockoutMode, MapMode }

public class CharacterInfoEditor {
	public class CharacterInfo {
		public string characterName;
		public float lifePoints, maxGaugePoints;
		public GameObject characterPrefab;
	}
}

public class GlobalInfo {
	public CharacterInfoEditor.CharacterInfo player1Character, player2Character;
	public CharacterInfoEditor.CharacterInfo[] characters;
}

public class UFE {
	public static GameMode gameMode;
	public static GlobalInfo config = new GlobalInfo();
	public static bool isFightRunning;

	// The winning player, 1 or 2.
	public static event Action<int> OnGameEnds;

	public static void StartFight() {
		isFightRunning = true;
		Debug.Log("fight: " + config.player1Character.characterName + " vs " + config.player2Character.characterName);
	}

	public static void EndFight(int winner) {
		isFightRunning = false;
		Debug.Log("fight over: player " + winner + " won");
		OnGameEnds?.Invoke(winner);
	}

	public static void StartStoryModeOpeningScreen() { Debug.Log("story mode: opening screen"); }
}
