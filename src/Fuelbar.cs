/*
 * Draws a vertical fuel bar from two GUITextures. The background has the full length, and the
 * foreground is scaled by curHealth/maxHealth and resized from the screen size each frame.
 */
using UnityEngine;

public class Fuelbar : MonoBehaviour {
	public GUITexture BGI;
	public GUITexture FGI;
	public float fgih ;
	public float fuelBarheight ;
	public float fbL ;
	public float maxHealth = 100f;
	public float curHealth = 100f;
	
	void Start () {

	}
	
	void Update () {
		Fuel ();
	}
	void Fuel()
	{
		fbL = (Screen.height /2.5f);
		
		fuelBarheight = (Screen.width / 22);
		// With Screen.height 1080, fbL is 432, so curHealth 50 gives a 216-pixel fill.
		fgih = (curHealth/ (maxHealth) * fbL);
		BGI.pixelInset = new Rect (5,-fbL, fuelBarheight, fbL  );
		FGI.pixelInset = new Rect (5,-fbL, fuelBarheight, fgih );
		
		// The clamp runs after the rects are set, so an out-of-range value is drawn for one frame.
		if (curHealth > maxHealth)
			curHealth = maxHealth;
		if (curHealth < 0f)
			curHealth = 0f;
	}
}
