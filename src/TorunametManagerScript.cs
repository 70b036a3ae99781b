/*
 * Persistent tournament singleton that exists only when tournament mode is on. The first instance
 * survives scene loads and draws an opponent at once; later copies destroy themselves. Each drawn
 * team is stored so it is not drawn again.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {

	static TorunametManagerScript mInstance;
	public int tournamentProgressStatus = 1;
	public static int depthOfTournament = 3;
	ArrayList arrayOfTeams;

	public static TorunametManagerScript instance{
		get{
			
			if (mInstance == null) {
				Debug.Log ("Instance is null");
			}
			
			return mInstance;
		}
	}

	public void Awake(){
		if(!ControllerScript.isTorunament) {
			Destroy(this.gameObject);
			return;
		}

		if (mInstance == null) {
			mInstance = this;
			arrayOfTeams = new ArrayList();
			Debug.Log("DontDestroyOnLoad");
			DontDestroyOnLoad(this.gameObject);
			selectRandomTeamsForTournament();
		} else {
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
		
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void selectRandomTeamsForTournament(){
		string[] allTeams = ControllerScript.getArrayOfTeams();
		// Draws from indices 0 to 8 only and retries recursively on a used team or on the player's
		// own team; a hit sets team2 to that index.
		int randomCountryIndex = UnityEngine.Random.Range(0,9);
		string team = allTeams[randomCountryIndex];
		if (!arrayOfTeams.Contains(team) && !team.Equals(ControllerScript.team1)) {
			arrayOfTeams.Add(team);
			ControllerScript.team2 = randomCountryIndex;
			Debug.Log(ControllerScript.team1 +" VS "+ ControllerScript.team2);
		}
		else{
			selectRandomTeamsForTournament();
		}
	}
}
