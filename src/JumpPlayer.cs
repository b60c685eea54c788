/*
 * Touch-button handlers that keep the player's jump flag true while the button is held and false
 * after release.
 */
using UnityEngine;

public class JumpPlayer : MonoBehaviour {
	
	private PlayerControl playercontrol;

	// Use this for initialization
	void Awake (){
		playercontrol = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControl> ();
	}

	void Update(){}



	public void OnPointerDown(){
		playercontrol.jumpbool = true;
	}

	public void OnPointerUp(){
		playercontrol.jumpbool = false;
	}

}
