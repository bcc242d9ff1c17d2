/*
 * Game over screen: it loads the last score and saves it as the high score when it beats the
 * stored one. It shows the score, and Retry or Return loads scene 1, while Escape quits.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	
	public int HighScore;
	public int score;
	public bool exist;
	
	void Start()
	{
		score = PlayerPrefs.GetInt ("Score");
		HighScore = PlayerPrefs.GetInt ("HighScore");
		exist = PlayerPrefs.HasKey ("HighScore");

		// GetInt returns 0 when the key is absent, so the HasKey check makes the first score ever
		// recorded become the high score even if it is 0.
		if ((score > HighScore) || exist == false)
		{
			PlayerPrefs.SetInt ("HighScore", score);
		}

	}
	
	void OnGUI()
	{
		GUI.Label (new Rect (Screen.width/2-40, 50, 80, 30), "GAME OVER");
		GUI.Label (new Rect (Screen.width/2-30, 250, 60, 60), "Score: " + score);

		if (GUI.Button(new Rect(Screen.width/2-30, 200, 60, 30), "Retry") || Input.GetKeyDown(KeyCode.Return))
		{
			Application.LoadLevel(1);
		}
	}

	void Update() {
		if (Input.GetKeyDown ("escape"))
		{
			Application.Quit();
		}
	}
}
