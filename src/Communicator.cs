/*
 * Plain holder of a level number and game-flow flags; nothing here assigns instance.
 */
using UnityEngine;

public class Communicator {
	public static Communicator instance = null;
	public int level = 0;
	public int gameState;
	public bool IsDead = false;
	public bool missionFaild = false;
	public bool MissionAcoumplished = false;
}
