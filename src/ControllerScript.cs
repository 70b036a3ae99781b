using UnityEngine;

/// <summary>
/// Game-wide state: the teams, the player's team and the drawn opponent, and saved settings.
/// </summary>
public class ControllerScript {

	static string[] arrayOfTeams = new string[]{"Brazil","Germany","Spain","Italy","France","Argentina","England","Netherlands","Portugal","Uruguay"};
	public static string team1 = arrayOfTeams[0];
	public static int team2;
	public static bool isTorunament = false;

	public static string[] getArrayOfTeams(){
		return arrayOfTeams;
	}

	public static bool isSoundOn(){
		return PlayerPrefs.GetInt("SoundOn",1) == 1;
	}

	public static void hasUserRatedApp(){
		PlayerPrefs.SetInt("HasUserRatedApp",1);
	}
}
