// Plays the game through the Player, as a player would, with a fresh data folder, the static
// state of the scripts reset, and the log kept for the test to read.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTest : IDisposable {
	protected Player player;
	protected StringWriter log = new StringWriter ();
	TextWriter error = Console.Error;

	public GameTest () {
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Console.SetError (log);
		JetMovement.gamestat = 0;
		JetMovement.curHealth = 100;
		JetMovement.curFuel = 100;
		JetMovement.instruc = 0;
		JetMovement.levelinstruction = false;
		JetMovement.tMoney = JetMovement.TMS = JetMovement.TRanks = 0;
		MenuController.keyy = MenuController.i = 0;
		COL.hit = 0;
		Enemygun.killedEnemy = 0;
		Time.timeScale = 1;
		Input.acceleration = new Vector3 (0, 0, 0);
		Input.gyro.attitude = Quaternion.identity;
		Advertisements.Instance = new Advertisements ();
		Time.time = 100;
		Host.quit = false;
		player = new Player ();
	}

	public void Dispose () {
		Console.SetError (error);
	}

	protected string Run (params string[] lines) {
		string status = null;
		foreach (string line in lines) {
			status = player.Run (line);
		}
		return status;
	}

	// A level loaded as the Next level button loads it: no instruction screen.
	protected JetMovement Level (int n) {
		Host.Load ("Level_" + n);
		Run ("frames 1");
		return Player.Find<JetMovement> ();
	}

	protected static GameObject Named (string name) {
		return Host.objects.Find (g => g.name == name);
	}

	protected static bool Shown (string name) {
		GameObject g = Named (name);
		return g != null && g.activeSelf;
	}

	protected static void Touches (params Touch[] touches) {
		Host.Frame (touches, false, false);
	}

	protected static Touch At (float x, float y, TouchPhase phase) {
		return new Touch { position = new Vector2 (x, y), phase = phase };
	}

	protected static Touch On (string button, TouchPhase phase) {
		return new Touch { position = Player.Centre (Named (button).GetComponent<GUITexture> ()), phase = phase };
	}

	protected int Count (string text) {
		return log.ToString ().Split (text).Length - 1;
	}
}
