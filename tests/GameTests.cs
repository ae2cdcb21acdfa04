using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share the engine's static scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	const float tableY = -0.6453364f;
	static GameObject Puck => GameObject.Find ("Sphere");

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
	static string Text (string name) => GameObject.Find (name).guiText.text;
	static void Put (Vector3 position, Vector3 velocity) {
		Puck.transform.position = position;
		Puck.rigidbody.velocity = velocity;
	}

	// Single Player, then the level; the paddles spawn and take their first step.
	static void Play (string level) {
		Click (400, 180);
		Click (400, level == "easy" ? 340 : level == "medium" ? 260 : 180);
		Wait (2);
	}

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

	[Fact]
	public void EachGoalGivesOnePointAfterThePause () {
		Play ("medium");
		Put (new Vector3 (1.2f, tableY, 5.3f), new Vector3 ());
		Wait (55);
		Assert.Equal ("Player  0", Text ("PlayerText"));
		Wait (15);
		Assert.Equal (3.431422f, Puck.transform.position.z);
		Assert.Equal ("Player  1", Text ("PlayerText"));
		Put (new Vector3 (1.2f, tableY, -0.3f), new Vector3 ());
		Wait (70);
		Assert.Equal (1.244508f, Puck.transform.position.z);
		Assert.Equal ("Ai  1", Text ("AiText"));
		Assert.Equal ("Player  1", Text ("PlayerText"));
	}
}
