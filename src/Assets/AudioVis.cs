using UnityEngine;

public class AudioVis : MonoBehaviour {

	Vector3 startScale;
	GameObject particleSystemObject;
	public int detail = 500;
	public float amplitude = 0.1f;

	// Use this for initialization
	void Start () {
		//find the particle system you want to animate
		particleSystemObject = GameObject.FindWithTag("System");
		//save the original scale of the object
		startScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		// Sample count per frame; a larger value sums more samples, so the same audio gives a
		// larger size.
		float[] spectrum = new float[detail];
		//the GetOutputData function will take the current audio and fill the array that we've passed to 
		//it with output samples
		AudioListener.GetOutputData(spectrum, 0);
		float sum = 0;
		for (int i = 0; i < spectrum.Length ; i ++)
		{		
			// Samples are signed, so without the absolute value the positive and negative halves
			// of the wave would cancel.
			sum += System.Math.Abs(spectrum[i]);
		}
		
		//take the amplitude of whatever audio is playing in that instance and modify the start size of the particles based
		//on that amount
		particleSystemObject.GetComponent<ParticleSystem>().startSize = sum*amplitude;
		// Caps large peaks at size 1. Values between 1 and 1.3 still pass through unchanged, e.g.
		// a sum of 12 with amplitude 0.1 gives 1.2.
		if ((sum*amplitude) > 1.3)
		{
		particleSystemObject.GetComponent<ParticleSystem>().startSize = 1;
		}
	}
}
