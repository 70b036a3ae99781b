using UnityEngine;

/// <summary>
/// Saved knockout progress: the number of the match to play next, which is also its enemy index.
/// </summary>
public class UFEGameConstants {

	public static int getKnockoutMatchNumber(){
		return PlayerPrefs.GetInt("KnockoutMatchNumber",1);
	}

	public static void setKnockoutMatchNumber(int matchNumber){
		PlayerPrefs.SetInt("KnockoutMatchNumber",matchNumber);
	}
}
