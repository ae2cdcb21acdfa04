// The engine's host part: loads the game's scene, feeds typed mouse input and runs frames.
using System;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Reads commands until standard input ends: "mouse X Y" and "click X Y" run one frame with the
	/// mouse there, pressed only for click, and "wait N" runs N frames; any other line prints the
	/// usage and skips Show.
	/// </summary>
	public static void Main () {
		Load ("scene 1");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 3 && (w[0] == "mouse" || w[0] == "click") && float.TryParse (w[1], out float x) && float.TryParse (w[2], out float y))
				Engine.Frame (new Vector3 (x, y, 0), w[0] == "click");
			else if (w.Length == 2 && w[0] == "wait" && int.TryParse (w[1], out int frames))
				for (; frames > 0; frames--) Engine.Frame (Input.mousePosition, false);
			else {
				Console.WriteLine ("commands: mouse X Y | click X Y | wait N");
				continue;
			}
			Show ();
		}
	}

	// The scene of the game, on an 800x600 screen.
	public static void Load (string level) {
		// Engine.Load empties the scene first, so calling Load again builds a fresh table rather
		// than a second one.
		Engine.Load (level, 800, 600);
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3 (1.2f, 5, 2.5f);
		// With height 600 and size 3 one pixel is 2*3/600 = 0.01 units, and the screen centre
		// (400, 300) lies under the camera; pixel (300, 200) maps to x 0.2, z 1.5.
		camera.AddComponent<Camera> ().orthographicSize = 3;
		camera.AddComponent<cameraClick> ();
		GameObject menu = new GameObject ("Menu");
		menu.AddComponent<menu> ();
		singlePlayerMenager game = menu.AddComponent<singlePlayerMenager> ();
		new GameObject ("PlayerText").AddComponent<GUIText> ().gameObject.AddComponent<PlayerText> ();
		new GameObject ("AiText").AddComponent<GUIText> ().gameObject.AddComponent<AiText> ();
		// The table's top is at -0.75 + 0.05 = -0.7 and the puck's bottom at about -0.695, so they
		// never overlap and the table never acts as a wall.
		Box ("table", 1.2f, -0.75f, 2.5f, 2.4f, 0.1f, 5).tag = "masa";
		GameObject puck = Box ("Sphere", 1.20771f, -0.6453364f, 1.244508f, 0.2f, 0.1f, 0.2f);
		puck.tag = "Topp";
		puck.AddComponent<Rigidbody> ();
		puck.AddComponent<maxRigidBodyVelocity> ();
		foreach (float x in new[] { -0.1f, 2.5f })
			Box ("side wall", x, -0.6f, 2.5f, 0.2f, 0.4f, 5.4f).AddComponent<bounce> ();
		// Each end has walls over x 0 to 0.8 and 1.6 to 2.4, leaving a mouth from 0.8 to 1.6 with
		// a goal trigger just behind it.
		foreach (float z in new[] { -0.1f, 5.1f })
			foreach (float x in new[] { 0.4f, 2.0f })
				Box ("end wall", x, -0.6f, z, 0.8f, 0.4f, 0.2f).AddComponent<bounce> ();
		Box ("GOALai", 1.2f, -0.6f, -0.3f, 0.8f, 0.4f, 0.2f, true);
		Box ("GOALplayer", 1.2f, -0.6f, 5.3f, 0.8f, 0.4f, 0.2f, true);
		foreach (float x in new[] { 0.05f, 2.35f })
			foreach (float z in new[] { 0.05f, 4.95f })
				Box ("corner", x, -0.6f, z, 0.1f, 0.4f, 0.1f, true).AddComponent<kose> ();
		new GameObject ("Ad").AddComponent<admobReklam> ();
		// Prefab takes the box out of the scene, so the template gets no frames or collisions;
		// components added afterwards still go into every clone.
		game.PlayerPrefab = Engine.Prefab (Box ("Player", 0, 0, 0, 0.3f, 0.1f, 0.3f));
		game.PlayerPrefab.AddComponent<movePlayer> ();
		game.AIPrefab = Engine.Prefab (Box ("AI", 0, 0, 0, 0.3f, 0.1f, 0.3f));
		game.AIPrefab.AddComponent<moveAI> ();
	}

	/// <summary>
	/// The collider has no size of its own: the physics use the transform's position and localScale
	/// as the box.
	/// </summary>
	static GameObject Box (string name, float x, float y, float z, float sx, float sy, float sz, bool trigger = false) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		g.transform.localScale = new Vector3 (sx, sy, sz);
		g.AddComponent<Collider> ().isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// GUI.drawn is cleared at the start of each frame, so only the last frame's buttons are
	/// listed; paddles are found by the "(Clone)" suffix that Instantiate appends.
	/// </summary>
	static void Show () {
		Console.WriteLine ($"frame {Engine.frame}, cursor {(Screen.showCursor ? "shown" : "hidden")}");
		foreach (var (rect, text) in GUI.drawn)
			Console.WriteLine ($"  button \"{text}\" {rect}");
		foreach (GameObject g in Engine.scene)
			if (!string.IsNullOrEmpty (g.guiText?.text))
				Console.WriteLine ($"  {g.name} \"{g.guiText.text}\" {g.guiText.material.color} size {g.guiText.fontSize}");
		Rigidbody puck = GameObject.Find ("Sphere").rigidbody;
		Console.WriteLine ($"  puck {puck.transform.position} speed {puck.velocity.magnitude:0.##}");
		foreach (GameObject paddle in Engine.scene.Where (g => g.name.EndsWith ("(Clone)")))
			Console.WriteLine ($"  {paddle.name} {paddle.transform.position}");
	}
}
