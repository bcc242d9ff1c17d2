/*
 * Start menu that shows the saved high score; the Start button or Return loads scene 1 and Escape
 * quits.
 */
using UnityEngine;

public class StartMenu : MonoBehaviour {

	int score;

	void Start()
	{
		// This reads 0 when no high score has been saved yet.
		score = PlayerPrefs.GetInt ("HighScore");
	}

	void OnGUI()
	{
		GUI.Label (new Rect (Screen.width/2-60, 100, 120, 200), "Current HighScore " + score);
		if (GUI.Button(new Rect(Screen.width/2-30, 350, 60, 30), "Start")|| Input.GetKeyDown(KeyCode.Return))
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
