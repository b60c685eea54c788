using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Datasaver : MonoBehaviour {
	

	public int x;
	public int y;
	public int z;

	private bool l1;
	private bool l2;
	private bool l3;
	private bool l4;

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
	
		Scene scene = SceneManager.GetActiveScene ();
		string name = scene.name;

		// Reaching scene 9, 19 or 29 marks that story path finished, and the mark persists with
		// this object.
		switch (name) {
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
		if (y >=1 && z >= 1 && x >= 1&&!l4) {

			Application.LoadLevel("31");
			l1 = l2 = l3 = l4 = true;
				}

		if (x >= 1 && y >= 1&&!l1) {

			Application.LoadLevel("10");
			l1=true;
		}

		if (x >= 1 && z >= 1&&!l2) {

			Application.LoadLevel("20");
			l2=true;
		}

		if (y >= 1 && z >= 1&&!l3) {

				Application.LoadLevel("30");
			l3=true;
		}

	}
}
