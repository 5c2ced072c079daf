/*
 * Moves BulletPrefabs forward along local z each frame and destroys this object once its world z
 * passes 35.
 */
using UnityEngine;

public class bulletSpeed : MonoBehaviour {
	public float speedBullet;
	public GameObject BulletPrefabs;
	void Start () {
	}
	void Update () {
		BulletPrefabs.transform.Translate(new Vector3(0,0,speedBullet * Time.deltaTime));

		if (this.transform.position.z > 35) {
			Destroy(this.gameObject);
		}
	}
}
