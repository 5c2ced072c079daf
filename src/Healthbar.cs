/*
 * Draws a horizontal health bar from two GUITextures, a quarter of the screen wide and 1/11 of it
 * high, with the foreground scaled by this component's own curHealth/maxHealth.
 */
using UnityEngine;

public class Healthbar : MonoBehaviour {
	public GUITexture BGI;
	public GUITexture FGI;
	public float fgih ;
	public float healthBarLength ;
	public float HBH ;
	public float maxHealth = 100f;
	public float curHealth = 100f;
	void Start () {
	
	}
	
	void Update () {
		Health ();
	}
	void Health()
	{

		// Integer division: 1080/11 gives 98; with width 1920 the bar is 480 pixels, so curHealth
		// 75 fills 360.
		HBH = (Screen.height / 11);

		healthBarLength = (Screen.width / 4);
		fgih = (curHealth/ (maxHealth) * healthBarLength);
		BGI.pixelInset = new Rect (0,0, healthBarLength, HBH  );
		FGI.pixelInset = new Rect (0,0, fgih, HBH );

		// Clamped only after the rects are drawn, so an out-of-range value shows for one frame.
		if (curHealth > maxHealth)
			   curHealth = maxHealth;
		if (curHealth < 0f)
			curHealth = 0f;
	}
}
