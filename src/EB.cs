/*
 * Moves the EBulletPrefabs object forward along its local z each frame, removes this object after
 * destroyseconds, and removes EBulletPrefabs on touching "Ground".
 */
using UnityEngine;

public class EB : MonoBehaviour {
	public float EspeedBullet;
	public float destroyseconds;
	public GameObject EBulletPrefabs;
	public  int BulletHitGroundCount;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		EBulletPrefabs.transform.Translate(new Vector3(0,0,EspeedBullet * Time.deltaTime));
		// The timed Destroy is issued on every frame, counted from the frame of each call.
		Destroy (gameObject,destroyseconds);
	
	}

	void OnTriggerEnter (Collider BulletOther) {

		if (BulletOther.transform.tag == "Ground") {
			Destroy (EBulletPrefabs);

		}
		}
		
	
		
	}
