/*
 * Serializable record that FileManager saves as JSON. It holds a star total, a purchase flag,
 * three 46-slot int arrays and a fail counter.
 */
using System;

[Serializable()]
public class GameStats{
	
	public GameStats()
	{
		
	}
	
	public int totalNumberOfStars;
	public bool isInappDone;
	public int[] numberOfStars = new int [46];
	public int[] completionTime = new int [46];
	public int[] levelStatus = new int [46];
	public int failCount = 1;
	
}
