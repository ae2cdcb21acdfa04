using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share the engine's static scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	public GameTests () {
		maxRigidBodyVelocity.puanver = false;
		maxRigidBodyVelocity.waitTime = 1;
		movePlayer.hedef = new Vector3 ();
		PlayerPrefs.SetString ("difficult", "");
		Program.Load ("scene 1");
	}

	static void Click (float x, float y) => Engine.Frame (new Vector3 (x, y, 0), true);
	static void Move (float x, float y) => Engine.Frame (new Vector3 (x, y, 0), false);
	static void Wait (int frames) { for (; frames > 0; frames--) Move (Input.mousePosition.x, Input.mousePosition.y); }
	static string[] Buttons () => GUI.drawn.Select (b => b.text).ToArray ();

	[Fact]
	public void MenuStartsAndEndsAGame () {
		Click (700, 100);
		Wait (1);
		Assert.Equal (new[] { "Single Player" }, Buttons ());
		Click (400, 180);
		Click (700, 100);
		Wait (1);
		Assert.Equal (new[] { "easy", "medium", "hard" }, Buttons ());
		Click (400, 260);
		Click (700, 100);
		Wait (1);
		Assert.Equal ("medium", PlayerPrefs.GetString ("difficult"));
		Assert.Equal (new[] { "exit game" }, Buttons ());
		Assert.NotNull (GameObject.Find ("Player(Clone)"));
		Assert.NotNull (GameObject.Find ("AI(Clone)"));
		Click (100, 500);
		Wait (1);
		Assert.Equal (new[] { "Single Player" }, Buttons ());
		Assert.Null (GameObject.Find ("Player(Clone)"));
	}
}
