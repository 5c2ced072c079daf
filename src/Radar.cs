/*
 * On each GUI pass, draws a 4 by 4 blip for every object tagged tagFilter within maxDist of
 * centerObject, at mapCenter plus its x and z offset times mapScale. An offset of (100, 0, 40) at
 * scale 0.5 lands at mapCenter + (50, 20).
 */
using UnityEngine;

public class Radar : MonoBehaviour {

	public Texture blip;
	void OnGUI () {
		//the map's settings are set on the JetMovement beside it
		JetMovement jetMovement = GetComponent<JetMovement> ();
		Vector3 center = jetMovement.centerObject.position;
		foreach (GameObject target in GameObject.FindGameObjectsWithTag (jetMovement.tagFilter)) {
			Vector3 offset = target.transform.position - center;
			if (Vector3.Distance (target.transform.position, center) <= jetMovement.maxDist) {
				GUI.DrawTexture (new Rect (jetMovement.mapCenter.x + offset.x * jetMovement.mapScale, jetMovement.mapCenter.y + offset.z * jetMovement.mapScale, 4, 4), blip);
			}
		}
	}
}
