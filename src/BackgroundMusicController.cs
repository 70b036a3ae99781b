using UnityEngine;

/// <summary>
/// Menu music; the first instance wins and later copies destroy themselves.
/// </summary>
public class BackgroundMusicController : MonoBehaviour {

	static BackgroundMusicController mInstance = null;

	public static BackgroundMusicController instance{
		get{
			return mInstance;
		}
	}

	void Awake(){
		if (mInstance == null) {
			mInstance = this;
		} else {
			Destroy(this.gameObject);
		}
	}

	void Start () {
		if (ControllerScript.isSoundOn()) {
			GetComponent<AudioSource>().Play();
		}
	}

	public void stop(){
		GetComponent<AudioSource>().Stop();
	}
}
