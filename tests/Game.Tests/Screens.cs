/*
 * Tests the menu, game-over and score screens and GameEventManager. Each test reads GUI.text and
 * PlayerPrefs after whole frames of the shared engine.
 */
using UnityEngine;
using Xunit;

public class Screens : Play
{
	/// <summary>
	/// Return must move to level 1 and keep running, while Escape must quit, which Press reports as
	/// false. The level is loaded again before Escape because Return left it.
	/// </summary>
	static void ButtonScreen (int level, string text)
	{
		Load (level);
		Assert.Equal (text, GUI.text);
		Assert.True (Press (KeyCode.Return));
		Assert.Equal (1, Application.loadedLevel);
		Load (level);
		Assert.False (Press (KeyCode.Escape));
	}

	[Fact]
	public void StartMenuShowsTheHighScoreStartsAndQuits ()
	{
		PlayerPrefs.SetInt ("HighScore", 7);
		ButtonScreen (0, "Current HighScore 7\n[Start]\n");
	}

	[Fact]
	public void MenuDecorationsMoveInsideTheirBounds ()
	{
		Load (0);
		var cube = Named ("cube")[0].GetComponent<Rigidbody> ();
		var sphere = Named ("sphere")[0].GetComponent<Rigidbody> ();
		var star = Named ("star")[0].GetComponent<Rigidbody> ();
		Vector3 sphereVelocity = sphere.velocity;
		float starLow = 9;
		// 300 frames make 6 seconds, and frames 60 and 160 fall at 1.2 and 3.2 seconds.
		for (int frame = 1; frame <= 300; frame++)
		{
			Vector3 cubeMoves = cube.velocity * 0.02f, sphereMoves = sphere.velocity * 0.02f;
			Application.Frame ();
			// what FixedUpdate held, before the physics step moved it on
			Assert.Equal (0, cube.position.x);
			Assert.InRange (cube.position.y - cubeMoves.y, -3.01f, 3.01f);
			Assert.InRange (sphere.position.x - sphereMoves.x, -12.01f, 12.01f);
			Assert.InRange (sphere.position.y - sphereMoves.y, -6.01f, 6.01f);
			starLow = System.Math.Min (starLow, star.position.x);
			if (frame == 60)
			{
				Assert.True (cube.velocity.y < 0);
				Assert.Equal (sphereVelocity, sphere.velocity);
			}
			if (frame == 160)
			{
				Assert.True (cube.velocity.y > 0);
				Assert.NotEqual (sphereVelocity, sphere.velocity);
			}
		}
		// The star started at x 9; it must have passed -8 and then be moving right at 3.
		Assert.True (starLow < -8 && star.velocity.x == 3);
	}

	[Fact]
	public void ScoreRisesBesideTheHighScoreAndIsSavedWhenTheGameQuits ()
	{
		PlayerPrefs.SetInt ("HighScore", 42);
		Load (1);
		// Load already ran one frame, so 49 more make 50, one second. The Escape frame comes after
		// them.
		Run (0.98f);
		Assert.Equal ("Score: 9\nHighScore: 42\n", GUI.text);
		Assert.False (Press (KeyCode.Escape));
		Assert.Equal (10, PlayerPrefs.GetInt ("Score"));
	}

	[Fact]
	public void GameOverShowsTheScoreRetriesAndQuits ()
	{
		PlayerPrefs.SetInt ("Score", 30);
		ButtonScreen (2, "GAME OVER\nScore: 30\n[Retry]\n");
	}

	[Theory]
	[InlineData (30, 20, 30)]
	[InlineData (10, 20, 20)]
	[InlineData (0, null, 0)]
	public void GameOverKeepsTheHigherScore (int score, int? high, int kept)
	{
		PlayerPrefs.SetInt ("Score", score);
		if (high != null)
			PlayerPrefs.SetInt ("HighScore", high.Value);
		Load (2);
		Assert.True (PlayerPrefs.HasKey ("HighScore"));
		Assert.Equal (kept, PlayerPrefs.GetInt ("HighScore"));
	}

	[Fact]
	public void GameEventsCallTheirSubscribers ()
	{
		// Triggering with no subscribers must not throw, and these calls are not counted.
		GameEventManager.TriggerGameStart ();
		GameEventManager.TriggerGameOver ();
		int started = 0, over = 0;
		GameEventManager.GameEvent start = () => started++, end = () => over++;
		GameEventManager.GameStart += start;
		GameEventManager.GameOver += end;
		GameEventManager.TriggerGameStart ();
		GameEventManager.TriggerGameOver ();
		// Triggered twice, so the GameOver subscriber counts 2.
		GameEventManager.TriggerGameOver ();
		GameEventManager.GameStart -= start;
		GameEventManager.GameOver -= end;
		Assert.Equal ((1, 2), (started, over));
	}
}
