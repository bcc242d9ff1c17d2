/*
 * Recolors the background material and the particle start color to match the controller's theme
 * when swap is called by the theme gate. Theme 0 gives a black background with white particles,
 * theme 1 a light grey one with black particles, and theme 2 a dark grey one with dark grey
 * particles. Any other value leaves both colors as they are.
 */
using UnityEngine;

public class backgroundSwitch : MonoBehaviour {

	private GameController gameController;
	GameObject particleSystemObject;
	int theme;
	byte count;
	
	void Start()
	{

		particleSystemObject = GameObject.FindWithTag("System");

		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script!");
		}

		theme = 0;
	}
	
	

	public void swap ()
	{
		theme = gameController._theme;
		if (theme == 0)
		{
			// Color32 takes 0–255 byte channels, unlike Color's 0–1 floats, so 210 here is about
			// 0.82 and 70 is about 0.27.
			gameObject.GetComponent<Renderer>().material.color = new Color32(0, 0, 0, 0);
			particleSystemObject.GetComponent<ParticleSystem>().startColor = new Color(1, 1, 1);

		}
		else if (theme == 1)
		{
			particleSystemObject.GetComponent<ParticleSystem>().startColor = new Color(0, 0, 0);
			
			gameObject.GetComponent<Renderer>().material.color = new Color32(210, 210, 210, 210);
		}

		else if (theme == 2)
		{
			particleSystemObject.GetComponent<ParticleSystem>().startColor = new Color(0.2f, 0.2f, 0.2f);
			
			gameObject.GetComponent<Renderer>().material.color = new Color32(70, 70, 70, 70);
		}


		
	}
}
