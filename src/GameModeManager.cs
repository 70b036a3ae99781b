/*
 * Holds static tournament state: the current mode, a match counter and a list of opponent teams
 * drawn at random. Helpers turn a match number from 0 to 3 into a round title or a skill label.
 * Leaving a tournament must call the reset method, since nothing else here empties the list.
 */
using UnityEngine;
using System.Collections;

public class GameModeManager : MonoBehaviour {

	public enum GameMode {
		QUICK_MATCH,
		TOURNAMENT,
		WORLDCUP,
		LEAGUE,
		SUDDEN_DEATH,
		QUARTERFINAL,
		WCKNOCKOUTS,
		MAP
	}
	public static GameMode mode;
	public static int tournamentMatchNumber = 0;
	public static int tournamentTotalMatches = 4;
	public static ArrayList tornamentPlayingTeams = new ArrayList();

	public static string tournamentMatchTitle(int matchNumber){
		string[] matchTitle	= new string[]{"Qualifying","First Round","Semi Final","Final"};
		return matchTitle[matchNumber];
	}
	public static string tournamentTeamsSkillLevelPercentage(int matchNumber){
		int[] talentPoint = new int[]{60,70,80,90};
		// Adds 0 to 8 to the base, because the integer upper bound is exclusive; for example,
		// match 2 with a roll of 5 gives 80 + 5 = "85%".
		return string.Empty+(talentPoint[matchNumber]+UnityEngine.Random.Range(0,9))+"%";
	}
	public static void tournamentRandomTeamSelection(){

		if (tornamentPlayingTeams == null) {
			tornamentPlayingTeams = new ArrayList();
		}

		string[] allTeams = ControllerScript.getArrayOfTeams();
		// Only the first nine teams (indices 0 to 8) can be drawn. Each call adds at most one team
		// and recurses until the list holds tournamentTotalMatches, drawing again on a duplicate
		// or on the player's own team.
		int randomCountryIndex = UnityEngine.Random.Range(0,9);
		string team = allTeams[randomCountryIndex];
		if (!tornamentPlayingTeams.Contains(team) && !team.Equals(ControllerScript.team1)) {
			tornamentPlayingTeams.Add(team);
			Debug.Log(ControllerScript.team1 +" VS "+ team);
			if (tornamentPlayingTeams.Count < tournamentTotalMatches) {
				tournamentRandomTeamSelection();
			}
		}
		else{
			tournamentRandomTeamSelection();
		}
	}
	public static void tournamentQuitAndResetStaticVariables(){
		tornamentPlayingTeams.Clear();
		tournamentMatchNumber = 0;
	}
}
