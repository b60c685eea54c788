using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the player's first contact to lf.Ace, guarded by once.
/// </summary>
public class Ace : MonoBehaviour {

	private levelfinish lf;
	public bool once = true;
	
	// Use this for initialization
	void Start () {
	lf = GetComponent<levelfinish>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D col) {
		if(col.gameObject.tag == "Player" && once) { 
			
			lf.Ace();
			once = false;
		} 


	}
}
