/*
 * Plays match crowd and effect sounds through a scene singleton, where the first instance stays
 * and later ones destroy themselves. On start it stops the background music and starts the crowd
 * ambience. Every play method checks the sound setting but the stop methods do not, so sounds can
 * still be stopped after sound is switched off.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {

	static SoundEffectManager mInstance = null;
	public AudioSource crowdSoundBG;
	public AudioSource crowdCheeringVictory;
	public AudioSource heartBeatSound;
	public AudioClip bellSoundClip;
	public AudioClip[] deathSoundClip;

	public static SoundEffectManager instance{
	
		get{
			return mInstance;
		}
	}

	public void Awake(){
		if (mInstance == null) {
			mInstance = this;
		} else {
			Debug.Log("DESTROY");
			Destroy(this.gameObject);
		}
			
	}

	void Start () {
		BackgroundMusicController.instance.stop();
		playCrowdSoundBG();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playCrowdSoundBG(){
		if (ControllerScript.isSoundOn()) {
			crowdSoundBG.Play();
		}
	}

	public void stopCrowdSoundBG(){
		crowdSoundBG.Stop();
	}

	public void playBellSoundClip(){
		if (ControllerScript.isSoundOn()) {
			// One-shot clips go through the AudioSource on this object, so several can overlap.
			GetComponent<AudioSource>().PlayOneShot(bellSoundClip);
		}
	}

	public void playCrowdCheeringVictory(){
		if (ControllerScript.isSoundOn()) {
			crowdCheeringVictory.Play();
		}
	}

	public void playHeartBeatSound(){
		if (ControllerScript.isSoundOn()) {
			heartBeatSound.Play();
		}
	}

	public void stopHeartBeatSound(){
		heartBeatSound.Stop();
	}

	public void playPlayerDeathSound(){
		if (ControllerScript.isSoundOn()) {
			playCrowdCheeringSound();
			// The integer upper bound is exclusive, so any index from 0 to Length-1 can be picked.
			int randomIndex = UnityEngine.Random.Range(0,deathSoundClip.Length);
			GetComponent<AudioSource>().PlayOneShot(deathSoundClip[randomIndex]);
		}
	}

	private void playCrowdCheeringSound(){
		if (ControllerScript.isSoundOn()) {
			crowdCheeringVictory.Play();
		}
	}
}
