/*
 * Ends the run by showing jetexplosion, setting JetMovement.gamestat to 2 and playing the blast
 * sound. This happens when COL.hit reaches 20, when fuel or health is exactly 0, or when the jet
 * touches "Ground" or "Enemy". The Update checks require the explosion to be inactive, so each
 * fires once, while the trigger handlers do not check it. DamageExplosion appears at health 30 or
 * less and hides above 50.
 */
using UnityEngine;

public class Jet : MonoBehaviour {
	public GameObject jetexplosion;
	public GameObject DamageExplosion;
	public AudioClip JetBlastSound;
	public AudioSource Source;

	// Use this for initialization
	void Start () {
		jetexplosion.gameObject.SetActive (false);
		DamageExplosion.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// From 100 health, twenty "smallhit"s or four "bighit"s bring health to exactly 0, which
		// the health check below also catches.
		if (COL.hit >=20f && !jetexplosion.activeSelf) {
			jetexplosion.gameObject.SetActive (true);
			JetMovement.gamestat = 2;
			Source.clip = JetBlastSound;
			Source.volume = 1;
			Source.Play();
			// The clip sounds twice, through Source and as a separate one-shot at the jet's
			// position.
			if(JetBlastSound)
				AudioSource.PlayClipAtPoint(JetBlastSound, transform.position);
		
		}
		if (JetMovement.curFuel == 0f && !jetexplosion.activeSelf) {
			jetexplosion.gameObject.SetActive (true);
			JetMovement.gamestat = 2;
			//audio explosion
			Source.clip = JetBlastSound;
			Source.volume = 1;
			Source.Play();
			if(JetBlastSound) 
				AudioSource.PlayClipAtPoint(JetBlastSound, transform.position); 
	
		}
		
		if (JetMovement.curHealth == 0f && !jetexplosion.activeSelf) {
			jetexplosion.gameObject.SetActive (true);
			JetMovement.gamestat = 2;
			//audio explosion
			Source.clip = JetBlastSound;
			Source.volume = 1;
			Source.Play();
			if(JetBlastSound)
				AudioSource.PlayClipAtPoint(JetBlastSound, transform.position); 
	
		}
		// Between 30 and 50 neither branch runs, so the effect keeps its last state: health rising
		// from 25 to 40 still shows it.
		if (JetMovement.curHealth <= 30f) {
			DamageExplosion.gameObject.SetActive (true);
		}
		if (JetMovement.curHealth > 50f) {
			DamageExplosion.gameObject.SetActive(false);
		}
	}
	public void OnTriggerEnter(Collider other)
	{
		
		//jet touch the ground
		if (other.transform.tag == "Ground") {
			
			// Setting health to 0 here makes the health check in Update true, but that check is
			// skipped because the explosion is now active.
			JetMovement.curHealth = 0;
			jetexplosion.gameObject.SetActive (true);
			JetMovement.gamestat = 2;
			//audio explosion
			Source.clip = JetBlastSound;
			Source.volume = 1;
			Source.Play();
			if(JetBlastSound)
				AudioSource.PlayClipAtPoint(JetBlastSound, transform.position); 
	
		}
		//jet touched the enemy
		if (other.transform.tag == "Enemy") {
			JetMovement.curHealth = 0;
			jetexplosion.gameObject.SetActive (true);
			JetMovement.gamestat = 2;
			//audio explosion
			Source.clip = JetBlastSound;
			Source.volume = 1;
			Source.Play();
			if(JetBlastSound)
				AudioSource.PlayClipAtPoint(JetBlastSound, transform.position);
	
			}

		
	
		}
		
	public void OnTriggerExit(Collider other)
	{
		
		
		
	}
	
}
