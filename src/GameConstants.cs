using UnityEngine;

/// <summary>
/// Saved player data: names, the chosen character, its upgrades and the coins.
/// </summary>
public class GameConstants {

	public static int MapLevelNo = 1;

	public static string getPlayerName(){
		return PlayerPrefs.GetString("PlayerName","Player");
	}

	public static string getTempPlayerName(){
		return PlayerPrefs.GetString("TempPlayerName",getPlayerName());
	}

	public static int getCurrentPlayer(){
		return PlayerPrefs.GetInt("CurrentPlayer",0);
	}

	// Without a saved upgrade the character's own values apply.
	public static float getHealth(int player){
		return PlayerPrefs.GetFloat("Health"+player,UFE.config.characters[player].lifePoints);
	}

	public static void setHealth(int player, float health){
		PlayerPrefs.SetFloat("Health"+player,health);
	}

	public static float getStamina(int player){
		return PlayerPrefs.GetFloat("Stamina"+player,UFE.config.characters[player].maxGaugePoints);
	}

	public static void setStamina(int player, float stamina){
		PlayerPrefs.SetFloat("Stamina"+player,stamina);
	}

	public static int getCoins(){
		return PlayerPrefs.GetInt("Coins",0);
	}

	public static void updateCoins(int coins){
		PlayerPrefs.SetInt("Coins",coins);
	}
}
