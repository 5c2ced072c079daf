/*
 * Places this object at the target's viewport position and hides it when Target is null.
 */
using UnityEngine;

public class EnemyTargetTexture : MonoBehaviour {

	public Transform Target;
	public Vector3 TargetOffset	= new Vector3(0, 0,0);
	void Start () 
	{
		this.gameObject.SetActive(true);
	}
	void Update () 
	{
		if (Target!= null) {
			 //the 3D position of the target
			Vector3 Postarget = Target.position + TargetOffset;
			this.gameObject.SetActive(true);
			// Viewport x and y run 0..1 across the main camera, so a target at the view centre
			// maps to (0.5, 0.5, depth).
			this.transform.position = Camera.main.WorldToViewportPoint(Postarget);
		} else {
			this.gameObject.SetActive(false);
		}
	
	}
}
