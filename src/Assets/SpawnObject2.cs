using UnityEngine;

public class SpawnObject2 : MonoBehaviour {

	public GameObject[] obj;
	public GameObject[] line;
	public float astroidMinSpawn;
	public float astroidMaxSpawn;
	public float plattformMinSpawn;
	public float plattformMaxSpawn;
	public Vector3 spawnValue;
	private GameController gameController;
	int index;
	int temp;
	int temp2;
	int temp3;

	void Start()
	{
		GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script!");
		}

		Kaos ();
	}

	void Kaos()
	{
		index = gameController._theme;
		if (index == 0)
		{
			SpawnAstroid ();
		}
		else if (index == 1)
		{
			SpawnPlattform();
		}
		else if (index == 2)
		{
			SpawnLine();
		}
	}

	void SpawnPlattform ()
	{
		Vector3 spawnPosition = new Vector3 (spawnValue.x, Random.Range (-spawnValue.y+1, spawnValue.y), spawnValue.z);
		Instantiate (obj[index], spawnPosition, Quaternion.identity);

		Invoke ("Kaos", Random.Range (1f, 2f));
	}

	void SpawnAstroid ()
	{
		int temp1 = Random.Range (-6, 6);
		while (temp1 == temp)
		{
			temp1 = temp + 1;
		}
		Vector3 spawnPosition = new Vector3 (spawnValue.x, (float) Random.Range (-temp1, temp1), spawnValue.z);
		Instantiate (obj[index], spawnPosition, Quaternion.identity);

		int temp11 = Random.Range (-6, 6);
		while (temp1 == temp2)
		{
			temp1 = temp2 + 1;
		}
		
		if ((Time.timeSinceLevelLoad > 45) && (gameController._speed < 12))
		{
			Vector3 spawnPosition11 = new Vector3 (spawnValue.x, (float) Random.Range (-temp11, temp11), spawnValue.z);
			Instantiate (obj[index], spawnPosition11, Quaternion.identity);	
		}

		int temp12 = Random.Range (-6, 6);
		while (temp1 == temp3)
		{
			temp1 = temp3 + 1;
		}
		
		if ((Time.timeSinceLevelLoad > 90) && (gameController._speed < 8))
		{
			Vector3 spawnPosition12 = new Vector3 (spawnValue.x, (float) Random.Range (-temp12, temp12), spawnValue.z);
			Instantiate (obj[index], spawnPosition12, Quaternion.identity);
		}
		temp = temp1;
		temp2 = temp11;
		temp3 = temp12;

		Invoke ("Kaos", Random.Range (astroidMinSpawn, astroidMaxSpawn-5/gameController._speed));
	}

	void SpawnLine ()
	{
		int temp1 = Random.Range (-4, 4);
		while (temp1 == temp)
		{
			temp1 = temp + 1;
		}
		float distance = (float) 2 ;

		Vector3 spawnPosition = new Vector3 (spawnValue.x, (float) temp1, spawnValue.z);
		Instantiate (line[index], spawnPosition, Quaternion.identity);
		temp = temp1;

		Invoke ("Kaos", (distance*2)/gameController._speed);
	}
}
