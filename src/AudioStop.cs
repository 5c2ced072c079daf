/*
 * Starts the AudioSource once when JetMovement.gamestat is 0 and stops it otherwise; musicState 2
 * marks it as already playing, so Play isn't repeated each frame.
 */
using UnityEngine;

public class AudioStop : MonoBehaviour {

	public int musicState ;
	void Start () {
	musicState = 1;
	}
	void LateUpdate () {
		if (JetMovement.gamestat == 0 && musicState == 1) {
			gameObject.GetComponent<AudioSource> ().Play ();
			musicState = 2;
		}
		if (JetMovement.gamestat!=0) {
			gameObject.GetComponent<AudioSource> ().Stop ();
			musicState = 1;
		}
	}
	void Update () {
	
	}
}
