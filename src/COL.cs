/*
 * Counts hits on the jet in the shared hit value and subtracts from JetMovement.curHealth: 5 per
 * "smallhit", 25 plus a vibration per "bighit".
 */
using UnityEngine;

public class COL : MonoBehaviour {
	public static float hit;
	void Start () {
		hit = 0;
	}
	void Update () {
		// hit is cleared whenever health is exactly 100 again; Jet reads hit against a limit of
		// 20.
		if (JetMovement.curHealth == 100) {
			hit = 0;
		}

	}
	public void OnTriggerEnter(Collider other)
	{
		
		//jet hitted on it bullet
		if (other.transform.tag == "smallhit") {
			hit++;
		JetMovement.curHealth -= 5;
		} 
		if (other.transform.tag == "bighit") {
			hit++;
			JetMovement.curHealth -= 25;
			Handheld.Vibrate ();
		}
	}
}
