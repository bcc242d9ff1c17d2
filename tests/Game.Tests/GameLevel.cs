/*
 * Tests level 1, which Levels.Game builds, through Play's helpers. The constructor loads the
 * level, which also runs its first frame, and keeps the controller and the live flyer. Many tests
 * destroy that flyer first, so that obstacles or the boundary can't end the level partway through.
 * Prefabs come from the spawner and wall fields and are cloned with Spawn at chosen points. Time
 * runs in frames of 0.02 seconds, so Run (0.2f) steps 10 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameLevel : Play
{
	GameController controller;
	GameObject player;

	public GameLevel ()
	{
		Load (1);
		controller = Find<GameController> ();
		// Index 0 is the live flyer, because the prefab players are not in Application.objects.
		player = Named ("player")[0];
	}

	static GameObject Spawn (GameObject prefab, float x, float y) => Object.Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity);

	/// <summary>
	/// Throws unless a wall clone is live, because Find uses First.
	/// </summary>
	static ChangeThemeCollider Wall => Find<ChangeThemeCollider> ();

	[Fact]
	public void ThemeNeverRepeatsAndLifeIsEightToNineteen ()
	{
		// 300 draws make it likely that a repeated theme would show up.
		for (int draw = 0; draw < 300; draw++)
		{
			int theme = controller._theme;
			controller.SetGameValues ();
			Assert.InRange (controller._theme, 0, 2);
			Assert.NotEqual (theme, controller._theme);
			Assert.InRange (controller._life, 8, 19);
		}
	}

	[Fact]
	public void WallsComeAtOnceAndEveryLifeSeconds ()
	{
		// Destroy only takes effect at the end of the next frame.
		Object.Destroy (player);
		int theme = controller._theme;
		Assert.Single (Named ("wall"));
		Run (controller._life - 0.1f);
		Assert.Empty (Named ("wall"));
		Run (0.2f);
		Assert.True (Named ("wall").Single ().transform.position.x > 12);
		Assert.NotEqual (theme, controller._theme);
	}

	[Fact]
	public void ObstaclesOfTheThemeMoveLeftAtTheGameSpeed ()
	{
		Object.Destroy (player);
		string[][] obstacles = { new[] { "asteroid" }, new[] { "platform", "spike" }, new[] { "line" } };
		for (int theme = 0; theme < 3; theme++)
		{
			controller._theme = theme;
			Run (2.1f);
			// x below 14 means the obstacle has moved on from the spawn x of 14.
			Assert.All (obstacles[theme], name => Assert.Contains (Named (name), o => o.transform.position.x < 14));
		}
		controller._speed = 9;
		Run (0.02f);
		Assert.All (Named ("line").Where (o => o.transform.position.x < 14), o => Assert.Equal (new Vector3 (-9, 0, 0), o.GetComponent<Rigidbody> ().velocity));
	}

	[Fact]
	public void AsteroidRowsAddUpAtLowSpeedAfterFortyFiveAndNinetySeconds ()
	{
		Object.Destroy (player);
		int most = 0;
		// 4600 frames are 92 seconds, and frames 2200 and 4450 fall at 44 and 89 seconds.
		for (int frame = 0; frame < 4600; frame++)
		{
			// Set again on each frame because the controller changes the theme every _life
			// seconds.
			controller._theme = 0;
			Application.Frame ();
			// An asteroid still at exactly x 14 was made in this frame: a clone joins objects
			// after the frame has taken its live list, so it misses this physics step.
			int made = Named ("asteroid").Count (o => o.transform.position.x == 14);
			Assert.True (frame > 2200 || made < 2);
			Assert.True (frame > 4450 || made < 3);
			most = System.Math.Max (most, made);
		}
		Assert.Equal (3, most);
	}

	[Fact]
	public void LeavingTheWallChangesTheTheme ()
	{
		var wall = Wall.gameObject;
		// The centres are 1 apart, and 1 × 2 = 2 is not below the combined width of 2, so they
		// start just apart; at speed 20 the wall moves in and out past the player.
		wall.transform.position = player.transform.position + new Vector3 (1, 0, 0);
		controller._theme = 1;
		controller._speed = 20;
		Run (0.5f);
		Assert.DoesNotContain (wall, Application.objects);
		Assert.DoesNotContain (player, Application.objects);
		Assert.NotNull (Find<Player2Controller> ());
		Assert.Single (Named ("burst"));
		Assert.Equal (6, controller._speed);
		Assert.Equal (new Color (0, 0, 0), Find<ParticleSystem> ().startColor);
		Assert.Equal (new Color32 (210, 210, 210, 210), Find<Renderer> ().material.color);
	}

	[Fact]
	public void WhateverElseEntersTheWallIsRemoved ()
	{
		// At x 13, the spawner's own x, the asteroid lands inside the tall wall.
		var asteroid = Spawn (Find<SpawnObject2> ().obj[0], 13, 0);
		Run (0.04f);
		Assert.DoesNotContain (asteroid, Application.objects);
		Assert.Contains (Wall.gameObject, Application.objects);
	}

	[Fact]
	public void TheFlyerMovesWithTheArrowsInsideItsBounds ()
	{
		Input.Press (KeyCode.RightArrow);
		Run (0.2f);
		Assert.True (player.transform.position.x > -5);
		var body = player.GetComponent<Rigidbody> ();
		// Each press holds up for 25 frames. Subtracting one step of velocity undoes the physics
		// move, leaving the y the controller clamped.
		for (int press = 0; press < 50; press++)
		{
			Press (KeyCode.UpArrow);
			Assert.InRange (body.position.y - body.velocity.y * 0.02f, -6, 6);
		}
		Assert.Equal (8, body.velocity.y);
	}

	[Fact]
	public void TheJumperJumpsThreeTimesUntilItTouchesSomething ()
	{
		var jumper = Spawn (Wall.player[1], -6, 0).GetComponent<Player2Controller> ();
		var body = jumper.GetComponent<Rigidbody> ();
		// Five frames, so Start has run and set the text.
		Run (0.1f);
		Assert.Equal ("3", jumper.GetComponent<TextMesh> ().text);
		for (int jump = 0; jump < 3; jump++)
		{
			Press (KeyCode.Space);
			Assert.Equal (7, body.velocity.y);
		}
		Press (KeyCode.UpArrow);
		Assert.True (body.velocity.y < 7);
		Assert.Equal ("0", jumper.GetComponent<TextMesh> ().text);
		// A platform placed on the jumper overlaps it at once, and that contact resets the count
		// to 3.
		var platform = Spawn (Find<SpawnObject2> ().obj[1], body.position.x, body.position.y);
		Run (0.04f);
		Assert.Equal ("3", jumper.GetComponent<TextMesh> ().text);
		Run (0.5f);
		Assert.DoesNotContain (platform, Application.objects);
	}

	[Fact]
	public void TheRiderJumpsDropsAndSettlesOnALine ()
	{
		Object.Destroy (player);
		var rider = Spawn (Wall.player[2], -6, 0).GetComponent<Rigidbody> ();
		Press (KeyCode.Space);
		Assert.Equal (6, rider.velocity.y);
		Press (KeyCode.DownArrow);
		Assert.Equal (-6, rider.velocity.y);
		Spawn (Find<SpawnObject2> ().line[2], -6, rider.position.y - 1);
		float line = rider.position.y - 1;
		Run (0.2f);
		Assert.False (rider.useGravity);
		Assert.Equal (line, rider.position.y);
		Run (0.5f);
		Assert.True (rider.useGravity);
		Assert.True (rider.position.y < line);
	}

	[Fact]
	public void LeavingAnObstacleLosesWithTheSpeedReset ()
	{
		controller._speed = 12;
		// Placed on the flyer at (-6, 0), so the two overlap from the first frame.
		Spawn (Find<SpawnObject2> ().obj[0], -6, 0);
		Run (0.2f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (6, controller._speed);
	}

	[Fact]
	public void ObstaclesLeavingEachOtherGoButSpikesStay ()
	{
		var prefabs = Find<SpawnObject2> ().obj;
		var spike = Find<spawnSpike> ().obj;
		// Pairs 0.5 apart overlap, since 0.5 × 2 = 1 is below the combined height of 2.
		var pair = new[] { Spawn (prefabs[0], 0, 5), Spawn (prefabs[0], 0, 5.5f), Spawn (spike, 0, -5), Spawn (spike, 0, -5.5f) };
		Run (0.04f);
		// Now 3 apart, and 6 is not below 2, so each pair sends an exit.
		pair[1].transform.position = new Vector3 (0, 2, 0);
		pair[3].transform.position = new Vector3 (0, -2, 0);
		Run (0.04f);
		Assert.Equal (new[] { false, false, true, true }, pair.Select (Application.objects.Contains));
	}

	[Fact]
	public void LeavingTheBoundaryRemovesAndLoses ()
	{
		// At -15 the asteroid's centre sits on the boundary edge: 30 is below 30 + 1, so it starts
		// inside and leaves as it moves left.
		var asteroid = Spawn (Find<SpawnObject2> ().obj[0], -15, 0);
		Run (0.2f);
		Assert.DoesNotContain (asteroid, Application.objects);
		Assert.Equal (1, Application.loadedLevel);
		Object.Destroy (player);
		Spawn (Wall.player[2], -6, 0);
		Run (2);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ParticlesSizeFollowsTheAudioOutput ()
	{
		var particles = Find<ParticleSystem> ();
		AudioListener.output = new[] { 0.5f, -1.5f, 1 };
		Application.Frame ();
		Assert.Equal (0.3f, particles.startSize, 5);
		AudioListener.output = new[] { 14f };
		Application.Frame ();
		Assert.Equal (1, particles.startSize);
		// The output is static and outlives this test, so it is emptied again.
		AudioListener.output = new float[0];
	}
}
