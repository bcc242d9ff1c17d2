/*
 * Holds run state shared by the spawners, movers and theme gate: the current theme, wall life and
 * scroll speed. Score is ten points per second since level load. It is drawn every GUI pass and
 * written to PlayerPrefs "Score" on disable, where the game over screen reads it.
 */
using UnityEngine;


public class GameController : MonoBehaviour {

	public GameObject Player;
	public GameObject Spawns;
	public int _theme;
	public int _life;
	public int boundXmin;
	public int boundXmax;
	public int boundYmin;
	public int boundYmax;
	public int startWait;
	public int _speed = 8;
	int previousTheme;
	int templife;
	public float distanceTraveled;

	void Start ()
	{
		// Overrides the inspector default of 8 so every run starts at speed 6.
		_speed = 6;
		SetGameValues ();
	}

	void Update()
	{
		distanceTraveled = 10* Time.timeSinceLevelLoad;

		if (Input.GetKeyDown ("escape"))
		{
			Application.Quit();
		}
	}

	void OnDisable()
	{
		PlayerPrefs.SetInt ("Score", (int)distanceTraveled);
	}

	void OnGUI() 
	{
		GUI.Label (new Rect (10,10,100,30), "Score: " + (int)distanceTraveled);
		GUI.Label (new Rect (159,10,100,30), "HighScore: " + PlayerPrefs.GetInt("HighScore"));
	}
	
	public void Reset()
	{
		_speed = 6;
	}
	
	public void SetGameValues()
	{
		previousTheme = _theme;
		_theme= Random.Range (0,3);
		// Rerolls until the theme differs from the previous one, so two consecutive calls never
		// give the same theme; Random.Range(0,3) yields 0, 1 or 2.
		while (previousTheme == _theme)
		{
			_theme= Random.Range (0,3);
		}
		_life = Random.Range (8,20);
	}
}
