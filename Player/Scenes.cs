// The scenes, built in code as the engine would load them: Main_Menu, then Level_1..Level_20 in
// build order, with the objects, links and inspector numbers that the scripts expect.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Register must run before Host.Load, because Load finds a scene's index by its place in the
/// registration order: Main_Menu is 0 and Level_n is n.
/// </summary>
public static class Scenes {

	//where the buttons that the scripts hit-test lie, in viewport units: each has its own place, and a level's left half is boost
	static Dictionary<string, Vector2> places = new Dictionary<string, Vector2> {
		{ "selectM", new Vector2 (0.05f, 0.03f) }, { "rank", new Vector2 (0.3f, 0.03f) }, { "moreG", new Vector2 (0.55f, 0.03f) },
		{ "exit", new Vector2 (0.85f, 0.85f) },
		{ "MButton", new Vector2 (0.6f, 0.05f) }, { "BButton", new Vector2 (0.8f, 0.05f) },
		{ "refuelB", new Vector2 (0.77f, 0.88f) }, { "restoreHB", new Vector2 (0.85f, 0.88f) }, { "pauseButton", new Vector2 (0.93f, 0.88f) },
		{ "main_menu_Button", new Vector2 (0.05f, 0.4f) }, { "resume_Button", new Vector2 (0.28f, 0.4f) },
		{ "store_button", new Vector2 (0.51f, 0.4f) }, { "replay_button", new Vector2 (0.74f, 0.4f) },
		{ "NextLevelButton", new Vector2 (0.05f, 0.6f) }, { "playAgain_button", new Vector2 (0.28f, 0.6f) },
		{ "HealthP_button", new Vector2 (0.51f, 0.6f) }, { "FuelP_button", new Vector2 (0.7f, 0.6f) }, { "ExitStore", new Vector2 (0.9f, 0.6f) },
		{ "buyButton_1", new Vector2 (0.02f, 0.76f) }, { "buyButton_2", new Vector2 (0.26f, 0.76f) }, { "buyButton_3", new Vector2 (0.5f, 0.76f) }
	};

	public static void Register () {
		//the mission list: M1..M20 in rows of five, each lock over its mission
		for (int n = 1; n <= 20; n++) {
			// Missions go five to a row, 0.15 apart, with each row 0.18 lower. For M7, n-1 = 6, so
			// x = 0.05 + 1 * 0.15 = 0.2 and y = 0.8 - 1 * 0.18 = 0.62. A mission and its lock
			// share one place.
			places["M" + n] = places["ML" + n] = new Vector2 (0.05f + (n - 1) % 5 * 0.15f, 0.8f - (n - 1) / 5 * 0.18f);
		}
		Host.Register ("Main_Menu", MainMenu);
		for (int n = 1; n <= 20; n++) {
			// Each lambda gets a fresh local. The for variable is a single shared variable, so
			// capturing n itself would give every level 21 after the loop.
			int enemies = n;
			Host.Register ("Level_" + n, () => Level (enemies));
		}
	}

	static void MainMenu () {
		GameObject menu = new GameObject ("Menu");
		menu.AddComponent<AudioSource> ();
		// Only mainScr and the three buttons start shown; every other blank the menu needs starts
		// hidden.
		Blank (menu.AddComponent<MenuController> (), "mainScr", "selectM", "rank", "moreG");
		new GameObject ("IAPManager").AddComponent<IAPManager> ();
	}

	/// <summary>
	/// Level_n gets n turrets, and totalenmey is set to the same n.
	/// </summary>
	static void Level (int enemies) {
		GameObject jet = new GameObject ("Jet");
		jet.transform.position = new Vector3 (0, 50, 0);
		jet.AddComponent<AudioSource> ();
		JetMovement movement = jet.AddComponent<JetMovement> ();
		Blank (jet.AddComponent<Radar> ());
		Jet blast = jet.AddComponent<Jet> ();
		//the blast has a source of its own: JetMovement stops the first one, the engine's, once play ends
		blast.Source = jet.AddComponent<AudioSource> ();
		Blank (blast);
		jet.AddComponent<COL> ();
		Blank (jet.AddComponent<BloodScreen> ());
		jet.AddComponent<FlightControl> ();
		bullet gun = jet.AddComponent<bullet> ();

		GameObject shot = new GameObject ("Bullet") { tag = "jetBhit" };
		// The prefab is taken out of Host.objects so it gets no frame messages. Its own script
		// field points back at it, and Host.Clone turns that into a reference to each clone.
		Host.Prefab (shot);
		bulletSpeed shotSpeed = shot.AddComponent<bulletSpeed> ();
		shotSpeed.BulletPrefabs = shot;
		GameObject missile = new GameObject ("Missile") { tag = "jetMhit" };
		Host.Prefab (missile);
		EM missileSpeed = missile.AddComponent<EM> ();
		missileSpeed.EBulletPrefabs = missile;

		// These links must be set before Blank runs. Blank fills only fields that are still null,
		// so it leaves them as they are.
		movement.jet = jet;
		movement.centerObject = jet.transform;
		movement.Bullet = gun.Bullet = shot;
		movement.Missile = missile;
		// The jet's movement and its gun fire from one shared child.
		movement.spawningPoint = gun.spawningPoint = Child ("spawningPoint", jet, 0, 0, 6);
		movement.ThursterLeft = Child ("ThursterLeft", jet, -2, 0, -5);
		movement.ThursterRight = Child ("ThursterRight", jet, 2, 0, -5);
		movement.ThursterLeft.AddComponent<ParticleSystem> ();
		movement.ThursterRight.AddComponent<ParticleSystem> ();
		movement.M1 = Child ("M1", jet, -3, -1, 0);
		movement.M2 = Child ("M2", jet, 3, -1, 0);
		movement.M3 = Child ("M3", jet, -5, -1, 0);
		movement.M4 = Child ("M4", jet, 5, -1, 0);
		movement.M5 = Child ("M5", jet, -7, -1, 0);
		movement.M6 = Child ("M6", jet, 7, -1, 0);
		// Camera.main looks for the MainCamera tag. The camera rides on the jet, 5 up and 20 back
		// along z.
		Child ("Main Camera", jet, 0, 5, -20).AddComponent<Camera> ().gameObject.tag = "MainCamera";
		movement.clips = new AudioClip[] { new AudioClip { name = "bullet" }, new AudioClip { name = "missile" } };
		movement.totalenmey = enemies;

		//the numbers the inspector holds
		movement.SpeedJ = 300;
		movement.SpeedA = 300;
		movement.SpeedR = 60;
		movement.tilt = 2;
		movement.JetSpeedTouch = 800;
		movement.jetAccelSpeedTouch = 800;
		movement.JetRotationTouch = 120;
		movement.Fueltime = 1;
		movement.firefreq = 0.2f;
		movement.mfirefreq = 1;
		movement.mapScale = 0.5f;
		shotSpeed.speedBullet = 400;
		missileSpeed.EspeedBullet = 300;
		missileSpeed.destroyseconds = 4;

		// The names listed start shown; every other art field of the jet gets a hidden blank.
		Blank (movement, "BButton", "MButton", "FFGI", "FBGI", "FGHealth", "BGHealth", "pauseButton", "refuelB", "restoreHB",
			"totalEnemy", "EnemyLeft", "Slash", "FuelCountText", "HealthCountText");

		GameObject music = new GameObject ("Music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<AudioStop> ();
		new GameObject ("Ground") { tag = "Ground" };
		GameObject hud = new GameObject ("HUD");
		Blank (hud.AddComponent<Healthbar> (), "BGI", "FGI");
		Blank (hud.AddComponent<Fuelbar> (), "BGI", "FGI");

		for (int k = 1; k <= enemies; k++) {
			Turret (k, jet);
		}
	}

	static void Turret (int k, GameObject jet) {
		GameObject turret = new GameObject ("Turret" + k) { tag = "Enemy" };
		// Odd k stands at x = 40 and even k at x = -40, each 150 further along z: Turret3 is at
		// (40, 0, 450).
		turret.transform.position = new Vector3 (k % 2 * 80 - 40, 0, 150 * k);
		// Each turret gets its own shell prefab rather than sharing one.
		GameObject shell = new GameObject ("EnemyBullet") { tag = "smallhit" };
		Host.Prefab (shell);
		EB shellSpeed = shell.AddComponent<EB> ();
		shellSpeed.EBulletPrefabs = shell;
		shellSpeed.EspeedBullet = 200;
		shellSpeed.destroyseconds = 3;

		Enemygun gun = turret.AddComponent<Enemygun> ();
		gun.target = jet.transform;
		gun.Bullet = shell;
		gun.spawningPoint = Child ("spawningPoint", turret, 0, 2, 0);
		gun.greenBar = Child ("greenBar", turret, 0, 6, 0);
		gun.rotationspeed = 2;
		gun.distancebetweengunAndjet = 400;
		gun.Efirefreq = 1.5f;
		Blank (gun);
		turret.AddComponent<lookatplayer> ().PlayerJet = jet.transform;
		// The target marker is a separate top-level object, not a child of the turret.
		new GameObject ("Target" + k).AddComponent<EnemyTargetTexture> ().Target = turret.transform;
	}

	/// <summary>
	/// The offset is added in world axes and is not turned by the parent's rotation.
	/// </summary>
	static GameObject Child (string name, GameObject parent, float x, float y, float z) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + new Vector3 (x, y, z);
		return child;
	}

	//missing art: every public GUITexture, GUIText, GameObject, Texture and AudioClip field left empty gets a blank object named after it, hidden unless named in shown
	static void Blank (Component component, params string[] shown) {
		foreach (FieldInfo field in component.GetType ().GetFields ()) {
			Type type = field.FieldType;
			if (field.GetValue (component) != null) {
				continue;
			}
			if (type == typeof (Texture) || type == typeof (AudioClip)) {
				// A bare instance named after the field is stored; nothing is added to the scene
				// for it.
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance (type);
				art.name = field.Name;
				field.SetValue (component, art);
			} else if (type == typeof (GameObject) || type == typeof (GUITexture) || type == typeof (GUIText)) {
				GameObject blank = new GameObject (field.Name);
				// A blank is shown only when the caller listed the field's name.
				blank.SetActive (Array.IndexOf (shown, field.Name) >= 0);
				Vector2 place;
				if (places.TryGetValue (field.Name, out place)) {
					// A blank is placed from places when its name is there; any other blank keeps
					// the position a new GameObject has.
					blank.transform.position = place;
				}
				// A GameObject field gets the blank itself. A GUITexture or GUIText field gets a
				// new component on the blank, so hiding the blank hides the element.
				field.SetValue (component, type == typeof (GameObject) ? blank : type == typeof (GUITexture) ? (object)blank.AddComponent<GUITexture> () : blank.AddComponent<GUIText> ());
			}
		}
	}
}
