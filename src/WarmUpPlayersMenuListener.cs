/*
 * Runs a timed warm-up cutscene before a match. After a short delay the player's fighter runs
 * forward from StartPoint while the cutscene camera follows its head bone. It stops after 3
 * seconds and is moved to EndPoint 3 seconds later. At 22 seconds the enemy replaces it and goes
 * through the same sequence, and 22 seconds after that StartGame hands over to the fight. Invoke
 * chains drive the timing, and Update moves whichever fighter has its run flag set.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class WarmUpPlayersMenuListener : MonoBehaviour {

	public GameObject player1;
	public GameObject Gate;
	public GameObject player2;
	public GameObject StartPoint;
	public GameObject EndPoint;
	/// <summary>
	/// Static, so the gate found once by name is reused by later instances of this menu.
	/// </summary>
	public static GameObject GateStatic;

	public Text player1Name;
	public Text player2Name;
	public bool Player1run;
	public bool Player2run;
	Camera mainCamera;

	/// <summary>
	/// Refers to the most recently awoken instance.
	/// </summary>
	public static WarmUpPlayersMenuListener Share;

	void Awake()
	{
		Share = this;
	}

	void Start () {
		player1 = GameObject.FindGameObjectWithTag("Player1");
		player2 = GameObject.FindGameObjectWithTag("Player2");

		if (GateStatic == null)
		    GateStatic = GameObject.Find("Gate");
		GateStatic.SetActive(true);
		StartPoint = GameObject.Find("StartPoint");
		EndPoint = GameObject.Find("EndPoint");
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		UFEBridgeScript.instance.HeaderMenu.SetActive(false);
		// Started by name, so the string must match the coroutine method's name.
		StartCoroutine("Delay");

	}
	public IEnumerator Delay()
	{
		yield return new WaitForSeconds(0.4f);
		player1.transform.localScale = Vector3.one * 3;
		player1.transform.localPosition = StartPoint.transform.position;
		player1.transform.localRotation = Quaternion.Euler(0,0,0);
		
		player2.transform.localScale = Vector3.one * 3;
		player2.transform.localPosition = new Vector3(7,0,-7);
		player2.transform.localRotation = Quaternion.Euler(0,0,0);
        // The enemy stays hidden until WarmupPlayer2 activates it.
        player2.SetActive(false);
		player1Name.text = GameConstants.getTempPlayerName();
		player1Name.transform.parent.gameObject.SetActive(true);
		player2Name.transform.parent.gameObject.SetActive(false);

		Transform head = SearchHierarchyForBone (player1.transform, "mixamorig:HeadTop_End");	
		if (head != null) {
			
			mainCamera.GetComponent<CutSceneCamera>().target = head;
			// After the rename, a later search for the same bone name in this hierarchy no longer
			// finds it.
			head.name = "used";
		} else {
			Debug.Log ("bone not found.  ");
		}
		mainCamera.GetComponent<CutSceneCamera>().enabled=true;
		mainCamera.fieldOfView = 45;
		mainCamera.nearClipPlane = 0.01f;
		animator1 = player1.GetComponent<Animator>();
		if (animator1 == null) {
			animator1 = player1.AddComponent<Animator>();
		}
		animator1.Play("Run");
		// Integer Range gives 0 to 5, which is stored as the Blend float.
		animator1.SetFloat("Blend", UnityEngine.Random.Range(0,6));
		Player1run = true;
        Invoke("RunFalse", 3);
		mainCamera.fieldOfView = 45;
		// Timed from this point, so the enemy's turn starts 22 seconds after the player's run
		// began, separate from the 3-second stop chain.
		Invoke("WarmupPlayer2",22);
	}
	private void RunFalse()
	{
		Player1run = false;
		animator1.SetBool("RunFalse", true);
		Invoke("RunCheckDelay", 3);
	}
	private void RunCheckDelay()
	{
		// Places the player at EndPoint 3 seconds after the stop flag was set.
		player1.transform.localPosition = EndPoint.transform.position;
	}
	private void WarmupPlayer2()
	{
		player2.SetActive(true);
		player1.SetActive(false);
		player1Name.transform.parent.gameObject.SetActive(false);
		player2Name.transform.parent.gameObject.SetActive(true);
		player2Name.text = UFEBridgeScript.instance.enemyName;
		player2.transform.localPosition = StartPoint.transform.position;
		Transform head = SearchHierarchyForBone (player2.transform, "mixamorig:HeadTop_End");
		if (head != null) {			
			mainCamera.GetComponent<CutSceneCamera>().target = head;
		}else{
			Debug.Log(" bones not found. ");
		}

		animator2 = player2.GetComponent<Animator>();
		if (animator2 == null) {
			animator2 = player2.AddComponent<Animator>();
		}
		animator2.SetFloat("Blend", UnityEngine.Random.Range(0,6));
		Invoke("RunFalse2", 3);
		animator2.Play("Run");
		Player2run = true;
		// The match starts 22 seconds after the enemy's run began.
		Invoke("StartGame", 22);
	}
	private void RunFalse2()
	{
		Debug.Log("Dev////////////////");
		Player2run = false;
		animator2.SetBool("RunFalse", true);
		Invoke("RunCheckDelay2", 3);
	} 
	private void RunCheckDelay2()
	{
		player2.transform.localPosition = EndPoint.transform.position;
	}
	// Update is called once per frame
	private Animator animator1;
	private Animator animator2;
	void Update () {
		if(Player1run)
			player1.transform.Translate(Vector3.forward * Time.deltaTime * 5);
		if(Player2run)
			player2.transform.Translate(Vector3.forward * Time.deltaTime * 5);
	}
	public void StartGame()
	{
		GameObject UI = GameObject.FindGameObjectWithTag("UI");
		// The banner is hidden only when the in-match setting is 1, and the ad state change also
		// needs the UI object.
		if (AdConstants.shouldBannerShowInMatch == 1 && UI != null) {
			UI.GetComponent<AdController>().HideBannerAd();
		}

		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnPlaying;
			UI.GetComponent<AdController>().ChangeState();
		}
		// Story mode opens its own screen instead of selecting an enemy and calling the fight
		// menu.
		if(UFE.gameMode != GameMode.StoryMode)
		{
			UFEBridgeScript.instance.selectEnemy();
			UFEBridgeScript.instance.fightMenuCalled();
		}else{
			UFE.StartStoryModeOpeningScreen();
		}
		mainCamera.GetComponent<CutSceneCamera>().enabled =false;
		// Restores the camera settings that the cutscene changed.
		mainCamera.fieldOfView = 20;
		mainCamera.nearClipPlane = 0.1f;
		Destroy(transform.root.gameObject);
		Destroy(player1);
		Destroy(player2);
	}

	/// <summary>
	/// Depth-first search that checks the node before its children and returns the first match in
	/// child order, or null if there is none.
	/// </summary>
	private Transform SearchHierarchyForBone(Transform current, string name)
	{		
		if (current.name == name)
			return current;
		
		for (int i = 0; i < current.childCount; ++i)
		{
			Transform found = SearchHierarchyForBone(current.GetChild(i), name);
			if (found != null)		
				return found;				
		}		
		return null;
	}
}
