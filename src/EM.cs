/*
 * Moves EBulletPrefabs along local z while it still exists and removes this object after
 * destroyseconds, or at once on touching "Ground" or "Enemy".
 */
using UnityEngine;
public class EM : MonoBehaviour {

	public float EspeedBullet;
	public float destroyseconds;
	public GameObject EBulletPrefabs;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Unity's bool check on a GameObject is false once it is destroyed, which stops both the
		// movement and the timed Destroy.
		if (EBulletPrefabs) {
			EBulletPrefabs.transform.Translate (new Vector3 (0, 0, EspeedBullet * Time.deltaTime));
			Destroy (gameObject, destroyseconds);
		}
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.transform.tag == "Ground") {
			Destroy (gameObject);
			
		}
		if (other.transform.tag == "Enemy") {
			Destroy (gameObject);
			
		}
	}
	
}
