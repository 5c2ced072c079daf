using UnityEngine;

public class bullet : MonoBehaviour {

	public GameObject Bullet;//bullet prefabs
	public GameObject spawningPoint;//spawning point for sound bullet
	void Start () {
	}
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			firebullet ();
		//jet bullet	
	}
}
	void firebullet()
	{
		Instantiate(Bullet,spawningPoint.transform.position,spawningPoint.transform.rotation);
	}
}
