/*
 * Right touch button: pressing sets the player's horizontal input h to 1 and releasing sets it to
 * 0, mirroring the left button's -1.
 */
using UnityEngine;

public class mobiletouchleftright : MonoBehaviour {
	
	private bool _isMove;
	private PlayerControl playercontrol;

	// Use this for initialization
	void Start () {
		playercontrol = GameObject.FindGameObjectWithTag ("Player").GetComponent <PlayerControl>();
	}

	void update () {

	}


	public void OnPointerDown() {
		_isMove = true;
		playercontrol.h = 1;
	}

	public void OnPointerUp() {
		_isMove = false;
		playercontrol.h = 0;
	}
}
