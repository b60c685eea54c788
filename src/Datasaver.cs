using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Datasaver : MonoBehaviour {
	

	public int x;
	public int y;
	public int z;

	private bool scene10loaded;
	private bool scene20loaded;
	private bool scene30loaded;
	private bool scene31loaded;

	private static Datasaver _instance;


	// Use this for initialization
	void Start () {
		// The first instance is kept across scene loads, and later copies destroy themselves.
		if (!_instance)
		{
			_instance = this;
		}
		else
		{
			Destroy(gameObject);
		}
		
		DontDestroyOnLoad(gameObject);

	}
	
	// Update is called once per frame
	void Update () {

		// Reaching scene 9, 19 or 29 marks that story path finished, and the mark persists with
		// this object.
		switch (SceneManager.GetActiveScene ().name) {
		case "9":
			x = 1;
			break;
		case "19":
			y=1;
			break;
		case "29":
			z=1;
			break;

		}

		// Each unlock loads its scene once. All three paths finished loads 31 and marks every pair
		// done, so no pair scene replaces it.
		if (y >=1 && z >= 1 && x >= 1&&!scene31loaded) {

			Application.LoadLevel("31");
			scene10loaded = scene20loaded = scene30loaded = scene31loaded = true;
				}

		if (x >= 1 && y >= 1&&!scene10loaded) {

			Application.LoadLevel("10");
			scene10loaded=true;
		}

		if (x >= 1 && z >= 1&&!scene20loaded) {

			Application.LoadLevel("20");
			scene20loaded=true;
		}

		if (y >= 1 && z >= 1&&!scene30loaded) {

				Application.LoadLevel("30");
			scene30loaded=true;
		}

	}
}
