/*
 * Enemy turret that turns to face target and fires copies of Bullet from spawningPoint, at most
 * once per Efirefreq seconds, while the target is within distancebetweengunAndjet. Each "jetBhit"
 * trigger adds one to Ehit and "jetMhit" sets it to 5. At 3 or more the turret plays its
 * explosion, shows EnemyExplosion, increments the static killedEnemy and destroys itself.
 * Ehealthbar shrinks greenBar from Ehit every frame.
 */
using UnityEngine;
public class Enemygun : MonoBehaviour 
{	
	public Transform target;
	public GameObject Bullet;//bullet prefabs
	public GameObject spawningPoint;//spawning point for sound bullet
	public int rotationspeed;
	public float distanceFromPlayer;
	public float distancebetweengunAndjet;
	public int Ehit;
	public float initialGreenLength;
	public float scaledhealth;
	public Vector3 scale;
	public GameObject greenBar;
	public float health = 100f;
	public float maxHealth = 100f;
	public float Efirefreq;
	float Elastshot;
	/// Explosion When Enemy Is Killed -------------------
	public static int killedEnemy;
	public AudioClip explosionsound;
	public AudioSource explosionSource;
	public GameObject EnemyExplosion;
	//END -----------------------
	private Transform myTransform;
	
	private void Awake() 	{
		myTransform = transform;
	}
	
	void Start () {
		/// Explosion When Enemy Is Killed -----------------
		explosionSource = gameObject.AddComponent<AudioSource>();
		explosionSource.playOnAwake = false;
		killedEnemy = 0; 
		////---------------------
		health = maxHealth;
		scale = greenBar.transform.localScale;
		initialGreenLength = scale.x;
		// Scaled up here so that the first Ehealthbar call, which divides by 100 and 6.6666665,
		// gives back the original x scale.
		scaledhealth = (initialGreenLength * 6.6666665f*100 );


	
	}
	
	void Update ()
	{ 
		/// Explosion When Enemy Is Killed -----------------
		if (Ehit >= 3) {
		//audio explosion
		explosionSource.clip = explosionsound;
		explosionSource.Play();
			explosionSource.volume = 1;
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs
			// once.
			Destroy(gameObject);
			EnemyExplosion.gameObject.SetActive (true);
			killedEnemy++;
			if (explosionsound)
				AudioSource.PlayClipAtPoint (explosionsound, transform.position);
			greenBar.SetActive(false);
		//end
		
		}
		//End ------------------------
		
		Ehealthbar();
		if (target != null) {
			UnityEngine.Debug.DrawLine (target.position, myTransform.position, Color.yellow);
			distanceFromPlayer = Vector3.Distance (transform.position, target.position);
			if (distanceFromPlayer <= distancebetweengunAndjet) {
				
				
				transform.LookAt (target.position);
				// Slerp clamps t to 1, and t is rotationspeed times total game time, so with
				// rotationspeed 2 the turn is instant after 0.5 s of play.
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, 
				                                         Quaternion.LookRotation (target.position - myTransform.position), rotationspeed * Time.time);
				
				// Elastshot starts at 0, so with Efirefreq 1.5 the first shot comes once Time.time
				// passes 1.5, and later shots follow at least 1.5 s apart.
				if (Time.time > Elastshot + Efirefreq) {
					firebullet ();
				}

				// Turns the Bullet reference itself; the copy made by Instantiate is not kept in a
				// variable.
				Bullet.transform.LookAt(target.position);
			
			}
		}
		
	}
	void Ehealthbar()
	{
		// Uses the scaledhealth left by the previous frame before it is updated below. With health
		// at maxHealth, Ehit 1 gives (70/100)/6.6666665 ≈ 0.105 for x, and Ehit 0 gives 0.15.
		initialGreenLength = (scaledhealth/100)/ 6.6666665f;
		scale.x = (initialGreenLength * (health / maxHealth) );
		
		
		
		// Turns the whole enemy to the camera's rotation. When the target is in range, the LookAt
		// later in Update overrides it for that frame.
		transform.rotation = Camera.main.transform.rotation;
		greenBar.transform.localScale = scale;
		scaledhealth = (100 - (Ehit * 30));
		// Ehit 4 gives 100 − 120 = −20, so the bar is hidden from four hits on.
		if (scaledhealth <= 0) {
			greenBar.SetActive(false);
		}
		
	}
	void firebullet()
	{if (spawningPoint.gameObject != null) {
		Elastshot = Time.time;
			Instantiate (Bullet, spawningPoint.transform.position, spawningPoint.transform.rotation);
			Bullet.transform.LookAt(target.position);
			
		}
	}
	
	public void OnTriggerEnter(Collider other) 
	{
		if (other.transform.tag == "jetBhit") {
			Ehit++;
		}
		
		if (other.transform.tag == "jetMhit") {
			// 5 is already past the threshold of 3, so one such hit destroys the turret on the
			// next Update.
			Ehit = 5;
		}
	}
	public void OnTriggerExit(Collider other)
	{
		
	}
	
}
