/*
 * Builds each scene in code. Every object goes through Make, which tags it and, unless it is a
 * prefab, adds it to the running level. Body adds the size, a Rigidbody and a Collider, and
 * Obstacle and the player builders add scripts on top. Prefabs stay out of the level and are
 * reached only through the spawner and wall fields, which clone them later. Field values set right
 * after AddComponent are already in place when the next frame sends Start.
 */
using UnityEngine;

// The host's part of Unity's scenes: builds levels 0 (start menu), 1 (game) and 2 (game over) from the scripts.
public static class Levels
{
	/// <summary>
	/// Indexed by level number, so the order must stay menu, game, game over.
	/// </summary>
	public static readonly System.Action[] All = { Menu, Game, GameOver };

	public static void Menu ()
	{
		new GameObject ("menu").AddComponent<StartMenu> ();
		var cube = Body ("cube", "Untagged", 1, 1, true, false).AddComponent<MoveStartCube> ();
		cube.boundry = new Boundry3 { yMin = -3, yMax = 3 };
		cube.jumpPowa = 8;
		var sphere = Body ("sphere", "Untagged", 1, 1, false, false);
		sphere.transform.position = new Vector3 (-6, 2, 0);
		sphere.AddComponent<MoveStartSphere> ().boundry = new Boundry4 { xMin = -12, xMax = 12, yMin = -6, yMax = 6 };
		var star = Body ("star", "Untagged", 1, 1, false, false);
		star.transform.position = new Vector3 (9, 4, 0);
		star.AddComponent<MoveStartStar> ();
	}

	public static void Game ()
	{
		Make ("controller", "GameController").AddComponent<GameController> ();
		var background = Make ("background", "Background");
		background.AddComponent<backgroundSwitch> ();
		background.AddComponent<Renderer> ();
		var particles = Make ("particles", "System");
		particles.AddComponent<ParticleSystem> ();
		particles.AddComponent<AudioVis> ();
		var boundary = Make ("boundary", "Boundary");
		boundary.transform.localScale = new Vector3 (30, 14, 1);
		boundary.AddComponent<Collider> ();
		boundary.AddComponent<DestroyByBoundary> ();
		// This flyer is live in the level; a second flyer, built as a prefab, goes into the wall's
		// player list below.
		Flyer (false).transform.position = new Vector3 (-6, 0, 0);

		var spawner = Make ("spawner").AddComponent<SpawnObject2> ();
		// One slot per theme index: asteroid and platform for themes 0 and 1, and the line only
		// for theme 2.
		spawner.obj = new[] { Obstacle ("asteroid", "Untagged", 1, 1, true), Obstacle ("platform", "Untagged", 3, 0.5f, false), null };
		spawner.line = new[] { null, null, Obstacle ("line", "Line", 4, 0.2f, false) };
		// x 14 lies just inside the boundary, whose width of 30 puts its edges at -15 and 15.
		spawner.spawnValue = new Vector3 (14, 4, 0);
		spawner.astroidMinSpawn = 0.5f;
		spawner.astroidMaxSpawn = 1.5f;
		var spikes = Make ("spikes").AddComponent<spawnSpike> ();
		spikes.obj = Obstacle ("spike", "Spike", 1, 1, true);
		spikes.spawnValue = new Vector3 (14, -1, 0);

		// A height of 40 covers the boundary's full 14, so the wall spans every y the level holds.
		var wall = Obstacle ("wall", "Untagged", 1, 40, false).AddComponent<ChangeThemeCollider> ();
		wall.player = new[] { Flyer (true), Jumper (), Rider () };
		wall.ps = new[] { Burst (), Burst (), Burst () };
		var walls = Make ("walls").AddComponent<SpawnWall> ();
		// The spawner gets the wall's GameObject, so each clone copies every component, the script
		// included.
		walls.obj = wall.gameObject;
		walls.transform.position = new Vector3 (13, 0, 0);
	}

	public static void GameOver ()
	{
		new GameObject ("gameover").AddComponent<GameOverScript> ();
	}

	/// <summary>
	/// With prefab true the object stays out of Application.objects, so it gets no frames and no
	/// collisions until it is cloned.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", bool prefab = false)
	{
		var made = new GameObject (name, prefab);
		made.tag = tag;
		return made;
	}

	/// <summary>
	/// Here prefab defaults to true, unlike Make. The scale is also the collision box, because
	/// overlap is checked on localScale.
	/// </summary>
	static GameObject Body (string name, string tag, float width, float height, bool gravity, bool prefab = true)
	{
		var body = Make (name, tag, prefab);
		body.transform.localScale = new Vector3 (width, height, 1);
		body.AddComponent<Rigidbody> ().useGravity = gravity;
		body.AddComponent<Collider> ();
		return body;
	}

	static GameObject Obstacle (string name, string tag, float width, float height, bool contact)
	{
		// Obstacles are always prefabs without gravity; contact decides whether DestroyByContact
		// is added.
		var obstacle = Body (name, tag, width, height, false);
		obstacle.AddComponent<Mover> ();
		if (contact)
			obstacle.AddComponent<DestroyByContact> ();
		return obstacle;
	}

	static GameObject Flyer (bool prefab)
	{
		// Only the flyer can be made live; the jumper and the rider are always prefabs through
		// Body's default.
		var flyer = Body ("player", "Player", 1, 1, false, prefab);
		var controller = flyer.AddComponent<PlayerController> ();
		controller.speed = 8;
		controller.boundry = new Boundry2 { xMin = -12, xMax = 12, yMin = -6, yMax = 6 };
		return flyer;
	}

	static GameObject Jumper ()
	{
		var jumper = Body ("player", "Player", 1, 1, true);
		var controller = jumper.AddComponent<Player2Controller> ();
		controller.jumpPowa = 7;
		controller.boundry = new Boundry { xMin = -12, xMax = 12, yMin = -3, yMax = 6 };
		jumper.AddComponent<TextMesh> ();
		return jumper;
	}

	static GameObject Rider ()
	{
		var rider = Body ("player", "Player", 1, 1, true);
		var controller = rider.AddComponent<Player3Controller> ();
		controller.jumpPowa = 6;
		controller.xMin = -12;
		controller.xMax = 12;
		controller.yMin = -5;
		controller.yMax = 3;
		return rider;
	}

	static ParticleSystem Burst ()
	{
		return Make ("burst", "Untagged", true).AddComponent<ParticleSystem> ();
	}
}
