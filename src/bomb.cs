/*
 * Bomb touch button: the LayBombs bombshoot flag on the object tagged Player stays true while the
 * button is pressed and turns false on release.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
	
	private bool _isMove1;
	private bool _pressed1;
	private bool _unpressed1;
	
	private LayBombs laybombscript;
	
	// Use this for initialization
	void Start () {
		laybombscript = GameObject.FindGameObjectWithTag ("Player").GetComponent <LayBombs>();
	}
	
	void update () {
		
	}
	public void OnPointerDown() {
		laybombscript.bombshoot = true;
	}
	
	public void OnPointerUp() {
		laybombscript.bombshoot = false;
	}
}
