/*
 * Drives the game through the stub engine: the constructor rebuilds the scene, Click, Move and
 * Wait feed mouse frames, and the tests read back the drawn buttons, score texts, positions and
 * the puck's velocity. Pixel positions reach the game through the camera set up in Program.Load,
 * so they pick menu buttons or points on the table. Time passes only as frames of the stub's fixed
 * 1/60 s, so frame counts stand for seconds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share the engine's static scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	const float tableY = -0.6453364f;
	static GameObject Puck => GameObject.Find ("Sphere");
	static Vector3 Paddle (string name) => GameObject.Find (name).transform.position;

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before each one; Load rebuilds the
	/// scene but leaves the scripts' static fields and PlayerPrefs alone, so they are reset here.
	/// </summary>
	public GameTests () {
		maxRigidBodyVelocity.puanver = false;
		maxRigidBodyVelocity.waitTime = 1;
		movePlayer.hedef = new Vector3 ();
		PlayerPrefs.SetString ("difficult", "");
		Program.Load ("scene 1");
	}

	static void Click (float x, float y) => Engine.Frame (new Vector3 (x, y, 0), true);
	static void Move (float x, float y) => Engine.Frame (new Vector3 (x, y, 0), false);
	/// <summary>
	/// Repeats the current mouse unpressed, so these frames carry no click and no mouse movement.
	/// </summary>
	static void Wait (int frames) { for (; frames > 0; frames--) Move (Input.mousePosition.x, Input.mousePosition.y); }
	static string[] Buttons () => GUI.drawn.Select (b => b.text).ToArray ();
	static string Text (string name) => GameObject.Find (name).guiText.text;
	static void Put (Vector3 position, Vector3 velocity) {
		Puck.transform.position = position;
		Puck.rigidbody.velocity = velocity;
	}

	// Single Player, then the level; the paddles spawn and take their first step.
	static void Play (string level) {
		// Clicks count y up from the bottom while GUI.Button tests Screen.height - y, so y 180
		// hits GUI row 420 and y 340 row 260.
		Click (400, 180);
		Click (400, level == "easy" ? 340 : level == "medium" ? 260 : 180);
		Wait (2);
	}

	[Fact]
	public void MenuStartsAndEndsAGame () {
		Click (700, 100);
		// Buttons returns only what OnGUI drew in the latest frame, so a frame runs before each
		// check.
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
	public void ScoreTextsShowOnlyDuringAGame () {
		Wait (1);
		Assert.Equal ("", Text ("PlayerText"));
		Assert.Equal ("", Text ("AiText"));
		Play ("medium");
		Assert.Equal ("Player  0", Text ("PlayerText"));
		Assert.Equal ("Ai  0", Text ("AiText"));
		foreach (GUIText text in new[] { "PlayerText", "AiText" }.Select (n => GameObject.Find (n).guiText)) {
			Assert.Equal (Color.red, text.material.color);
			Assert.Equal (35, text.fontSize);
		}
	}

	[Fact]
	public void GameSpawnsThePaddlesOnceAndExitClearsIt () {
		Click (400, 180);
		Click (400, 260);
		Wait (1);
		Assert.Equal (new Vector3 (1.20173f, -0.6184071f, 0.3f), Paddle ("Player(Clone)"));
		Assert.Equal (4.72928f, Paddle ("AI(Clone)").z);
		Wait (5);
		// Five more frames still leave one of each, so the paddles spawn once per game, not once
		// per frame.
		Assert.Single (Engine.scene, g => g.name == "Player(Clone)");
		Assert.Single (Engine.scene, g => g.name == "AI(Clone)");
		singlePlayerMenager game = (singlePlayerMenager)GameObject.Find ("Menu").GetComponent (typeof(singlePlayerMenager));
		game.pointPlayer = game.pointAI = 2;
		Click (100, 500);
		Wait (1);
		Assert.Null (GameObject.Find ("Player(Clone)"));
		Assert.Null (GameObject.Find ("AI(Clone)"));
		Assert.Equal (0, game.pointPlayer);
		Assert.Equal (0, game.pointAI);
		Assert.True (Screen.showCursor);
	}

	[Fact]
	public void EachGoalGivesOnePointAfterThePause () {
		Play ("medium");
		Put (new Vector3 (1.2f, tableY, 5.3f), new Vector3 ());
		// At 1/60 s a frame, 55 frames are 0.92 s and 70 frames 1.17 s, so the point is expected
		// between the two, with waitTime at 1.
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

	[Fact]
	public void PuckIsHeldOutsideAGameAndKeptOnTheTableInOne () {
		Vector3 start = Puck.transform.position;
		Put (new Vector3 (0.5f, tableY, 3), new Vector3 (1, 0, 1));
		Wait (1);
		Assert.Equal (start, Puck.transform.position);
		Play ("medium");
		// x 3 lies past the right side wall and z -1.5 behind the z 0 end; both must send the puck
		// back to its start at rest.
		foreach (Vector3 away in new[] { new Vector3 (3, tableY, 2), new Vector3 (1, tableY, -1.5f) }) {
			Put (away, new Vector3 (1, 0, 0));
			Wait (1);
			Assert.Equal (start, Puck.transform.position);
			Assert.Equal (new Vector3 (), Puck.rigidbody.velocity);
		}
		// Speed 10 in direction (0.6, 0, 0.8) comes out after one frame as 9.5 in the same
		// direction.
		Put (new Vector3 (1.2f, tableY, 1), new Vector3 (6, 0, 8));
		Wait (1);
		Assert.Equal (5.7f, Puck.rigidbody.velocity.x, 3);
		Assert.Equal (7.6f, Puck.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void PlayersPaddleFollowsTheMouseOverTheTableAndStrikesThePuck () {
		Play ("medium");
		Assert.False (Screen.showCursor);
		Move (300, 200);
		Assert.Equal (0.2f, Paddle ("Player(Clone)").x, 3);
		Assert.Equal (2.0f, Paddle ("Player(Clone)").z, 3);
		movePlayer.hedef = new Vector3 (1, 0, 1);
		// Pixel (-10, -10) maps to x -2.9, z -0.6, off the table, so the paddle keeps its place
		// even though hedef changed.
		Move (-10, -10);
		Assert.Equal (0.2f, Paddle ("Player(Clone)").x, 3);
		Assert.Equal (2.0f, Paddle ("Player(Clone)").z, 3);
		Put (new Vector3 (0.2f, tableY, 2.2f), new Vector3 ());
		Wait (1);
		Assert.True (Puck.rigidbody.velocity.z > 0);
	}

	[Fact]
	public void AiClosesInFasterWhenHardFollowsThePuckOnItsHalfAndStrikesItBack () {
		Play ("easy");
		// How far the easy AI moved from its spawn z 4.72928 during Play's two frames.
		float easy = Paddle ("AI(Clone)").z - 4.72928f;
		Program.Load ("scene 1");
		Play ("hard");
		Assert.True (Paddle ("AI(Clone)").z - 4.72928f > easy);
		Put (new Vector3 (0.5f, tableY, 3.5f), new Vector3 ());
		Wait (10);
		Assert.True (Paddle ("AI(Clone)").z < 4.5f);
		Assert.True (Paddle ("AI(Clone)").x < 1.1f);
		Vector3 ai = Paddle ("AI(Clone)");
		Put (new Vector3 (ai.x, tableY, ai.z - 0.2f), new Vector3 ());
		Wait (1);
		Assert.True (Puck.rigidbody.velocity.z < 0);
	}

	[Fact]
	public void SideWallSendsThePuckBackFaster () {
		Play ("medium");
		// The puck starts 0.1 from the left wall's inner face at x 0 and must travel more than
		// that to overlap it; at about 0.05 a frame, three frames are enough.
		Put (new Vector3 (0.2f, tableY, 1), new Vector3 (-3, 0, 0));
		Wait (3);
		Assert.True (Puck.rigidbody.velocity.x > 3);
	}

	[Fact]
	public void CornerWidensOnTheFrameThePuckEnters () {
		Play ("medium");
		Transform corner = GameObject.Find ("corner").transform;
		// Find returns the first corner made, at (0.05, 0.05); the puck overlaps it, since on x
		// (0.2 + 0.1)/2 - 0.1 = 0.05 > 0. The first frame sends OnTriggerEnter and the next
		// OnTriggerStay.
		Put (new Vector3 (0.15f, tableY, 0.15f), new Vector3 ());
		Wait (1);
		Assert.Equal (new Vector3 (0.2f, 0.4f, 0.2f), corner.localScale);
		Wait (1);
		Assert.Equal (new Vector3 (0.1f, 0.4f, 0.1f), corner.localScale);
	}

	[Fact]
	public void AdShowsOnceASecondAfterSceneOneStarts () {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Wait (55);
			Assert.DoesNotContain ("shown", output.ToString ());
			Wait (70);
			Assert.Single (output.ToString ().Split ('\n'), line => line.Contains ("shown"));
			// Same scene under the level name "menu"; Load does not reset AdMob's static state,
			// and the test expects no further ad to load or show.
			Program.Load ("menu");
			Wait (125);
			Assert.False (AdMob.isInterstitalReady ());
			Assert.Single (output.ToString ().Split ('\n'), line => line.Contains ("shown"));
		} finally {
			Console.SetOut (console);
		}
	}
}
