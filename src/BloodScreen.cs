/*
 * Shows a full-screen damage overlay when a "bighit" collider enters this trigger and hides it 1.5
 * s later, or at once while gamestat is 2, 3 or 4.
 */
using UnityEngine;

public class BloodScreen : MonoBehaviour {
//Screen Damage
	public GUITexture DamageScreen;
	public float texturetime;
	public bool blood;
	void Start () {
		blood = false;
		DamageScreen.gameObject.SetActive(false);
		DamageScreen.pixelInset = new Rect (0, 0, Screen.width / 1f, Screen.height / 1f);
	}
	void Update () {
		if (blood == true) {
			texturetime += Time.deltaTime;
		}
		// texturetime only grows while blood is true; a second hit while the overlay shows does
		// not restart the timer.
		if (texturetime >= 1.5f) {
			DamageScreen.gameObject.SetActive(false);
			blood = false;
			texturetime = 0f;
		}

		if (JetMovement.gamestat == 2 || JetMovement.gamestat == 3 || JetMovement.gamestat == 4) {
			DamageScreen.gameObject.SetActive(false);
		}
	}
	public void OnTriggerEnter(Collider other)
	{
		//jet hitted on it
		if (other.transform.tag == "bighit") {
			DamageScreen.gameObject.SetActive(true);
			blood = true;
		}
	}
}
