// The game's start. It plays the scenes that Scenes builds, from commands, one a line, read from
// the file named on the command line or else from standard input, and after each prints one
// status line. The scripts' log goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player {

	public static void Main (string[] args) {
		TextReader input = args.Length > 0 ? File.OpenText (args[0]) : Console.In;
		Player player = new Player ();
		string line;
		while (!Host.quit && (line = input.ReadLine ()) != null) {
			if (line.Trim () != "") {
				Console.WriteLine (player.Run (line));
			}
		}
		//the engine saves the preferences at quit
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Host.scenes is static, so the scenes are registered only for the first Player; registering
	/// again would append a second copy of every scene. Each new Player starts from a freshly built
	/// Main_Menu.
	/// </summary>
	public Player () {
		if (Host.scenes.Count == 0) {
			Scenes.Register ();
		}
		Host.Load ("Main_Menu");
	}

	/// <summary>
	/// Commands that run frames do so before the status is taken, so the status shows the state
	/// after them. tilt and gyro only set input that later frames read, and call runs its method
	/// outside any frame. A failed lookup returns its message with no status line.
	/// </summary>
	public string Run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string shown = "";
		switch (words[0]) {
		case "frames":
			for (int n = 0; n < int.Parse (words[1]); n++) {
				Frame ();
			}
			break;
		case "tap":
			//a hidden button keeps its place on the screen
			GUITexture button = Named (words[1]).Select (g => g.GetComponent<GUITexture> ()).FirstOrDefault (b => b != null);
			if (button == null) {
				return "no button " + words[1];
			}
			Vector2 centre = Centre (button);
			Frame (new Touch { position = centre, phase = TouchPhase.Began });
			Frame (new Touch { position = centre, phase = TouchPhase.Ended });
			break;
		case "boost":
			// A point in the screen's left half, which a level reads as boost: on 1920 by 1080 it
			// is (480, 540).
			Vector2 left = new Vector2 (Screen.width / 4, Screen.height / 2);
			Frame (new Touch { position = left, phase = TouchPhase.Began });
			// For counts of two or more this runs exactly that many frames: "boost 5" gives Began,
			// three Stationary, then Ended. Counts below two still give Began and Ended.
			for (int n = 2; n < int.Parse (words[1]); n++) {
				Frame (new Touch { position = left, phase = TouchPhase.Stationary });
			}
			Frame (new Touch { position = left, phase = TouchPhase.Ended });
			break;
		case "tilt":
			Input.acceleration = new Vector3 (Number (words[1]), Number (words[2]), Number (words[3]));
			break;
		case "gyro":
			Input.gyro.attitude = new Quaternion (Number (words[1]), Number (words[2]), Number (words[3]), Number (words[4]));
			break;
		case "hit":
			GameObject target = Named (words[1]).FirstOrDefault ();
			if (target == null) {
				return "no object " + words[1];
			}
			Host.Contact (target, words[2]);
			break;
		case "key":
			// Any word other than escape runs a frame with nothing pressed.
			Host.Frame (new Touch[0], words[1] == "escape", false);
			break;
		case "click":
			Host.Frame (new Touch[0], false, true);
			break;
		case "call":
			// Matches on the type's short name and takes the first such behaviour over the scene's
			// objects in order. GetMethod without binding flags sees only public methods, and the
			// method is invoked with no arguments.
			Component handler = Host.objects.SelectMany (g => g.GetComponents<MonoBehaviour> ()).FirstOrDefault (c => c.GetType ().Name == words[1]);
			if (handler == null) {
				return "no component " + words[1];
			}
			MethodInfo method = handler.GetType ().GetMethod (words[2]);
			if (method == null) {
				return "no method " + words[2] + " on " + words[1];
			}
			method.Invoke (handler, null);
			break;
		case "show":
			foreach (GameObject g in Named (words[1])) {
				shown += Show (g) + "\n";
			}
			break;
		default:
			return "unknown command: " + line;
		}
		return shown + Status ();
	}

	/// <summary>
	/// Uses the same rectangle as GUITexture.HitTest, so the centre always hits. Position (0.5,
	/// 0.5) with pixelInset (0, 0, 100, 50) gives (1010, 565) on 1920 by 1080.
	/// </summary>
	public static Vector2 Centre (GUITexture button) {
		return new Vector2 (button.transform.position.x * Screen.width + button.pixelInset.x + button.pixelInset.width / 2,
			button.transform.position.y * Screen.height + button.pixelInset.y + button.pixelInset.height / 2);
	}

	void Frame (params Touch[] touches) {
		Host.Frame (touches, false, false);
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The matches are copied into a list when called, so the result does not follow later changes
	/// to Host.objects.
	/// </summary>
	static IEnumerable<GameObject> Named (string name) {
		return Host.objects.Where (g => g.name == name).ToList ();
	}

	static string Show (GameObject g) {
		string line = g.name + " shown=" + g.activeSelf + " position=" + g.transform.position + " rotation=" + g.transform.rotation.eulerAngles;
		GUITexture texture = g.GetComponent<GUITexture> ();
		GUIText text = g.GetComponent<GUIText> ();
		AudioSource source = g.GetComponent<AudioSource> ();
		if (texture != null) {
			line += " texture=" + texture.texture?.name + " pixelInset=" + texture.pixelInset;
		}
		if (text != null) {
			line += " text=" + text.text;
		}
		if (source != null) {
			line += " playing=" + source.isPlaying;
		}
		return line;
	}

	/// <summary>
	/// blips counts the rectangles GUI.DrawTexture took in the last frame, since Host.Frame clears
	/// GUI.drawn at each frame's start.
	/// </summary>
	static string Status () {
		if (Application.loadedLevelName == "Main_Menu") {
			return "Main_Menu menuState=" + Find<MenuController> ().menuState + " keyy=" + MenuController.keyy;
		}
		JetMovement jet = Find<JetMovement> ();
		return Application.loadedLevelName + " gamestat=" + JetMovement.gamestat + " health=" + JetMovement.curHealth + " fuel=" + JetMovement.curFuel.ToString ("F1", CultureInfo.InvariantCulture)
			+ " coins=" + JetMovement.tMoney + " ranks=" + JetMovement.TRanks + " keyy=" + MenuController.keyy + " kills=" + jet.Enemykilled + "/" + jet.totalenmey
			+ " healthRefills=" + jet.HealthCounter + " fuelRefills=" + jet.FuelCounter + " timeScale=" + Time.timeScale + " blips=" + GUI.drawn.Count;
	}

	/// <summary>
	/// Gives null when no scene object has a T. Prefabs are never found, because Host.Prefab takes
	/// them out of Host.objects.
	/// </summary>
	public static T Find<T> () where T : Component {
		return Host.objects.Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}
}
