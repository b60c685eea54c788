/*
 * Fire button that sends each press and release to one attack flag. The flag is chosen by the
 * first true shootanimation field, checked in order from 1 to 6. Mode 1 drives both the Gun found
 * by tag and hithand, while modes 2 to 6 drive only hithand. Modes 4 to 6 share a static counter
 * of three uses: each release spends one use, and at zero the counter resets to 3 and the button
 * deactivates itself.
 */
using UnityEngine;

public class shooting : MonoBehaviour {
	/// <summary>
	/// The field is static, so every shooting instance shares this count and it keeps its value
	/// across scene loads; it is reset to 3 only when used up.
	/// </summary>
	public static int nooffourthused = 3;

	private bool _isMove;
	private bool _pressed;
	private bool _unpressed;

	public bool shootclick;

	private Gun gunscript;

	public hithand hithandscript;



	public bool shootanimation1 = true;
	public bool shootanimation2;
	public bool shootanimation3;
	public bool shootanimation4;
	public bool shootanimation5;
	public bool shootanimation6;

	public int nooftechniquesused ;
	// Use this for initialization
	void Start () {
		// Copies the shared count into the inspector field; Update keeps it current.
		nooftechniquesused = nooffourthused;
		gunscript = GameObject.FindGameObjectWithTag ("Gun").GetComponent <Gun>();
	}

	void Update () {

		nooftechniquesused = nooffourthused;

		// This covers the count reaching zero outside this instance's own release, since the field
		// is static and shared.
		if (nooffourthused <= 0) {
			nooffourthused = 3;
			this.gameObject.SetActive(false);
		}

	}

	public void OnPointerDown() {

		if (shootanimation1) {
			if (gunscript != null) {
				gunscript.shoot = true;
			}
			if (hithandscript != null) {
				hithandscript.shoot = true;
				shootclick = true;
			}
			
		} else if (shootanimation2) {
			
			if (hithandscript != null) {
				hithandscript.shoot2 = true;
				shootclick = true;
			}
			
		} else if (shootanimation3) {
			
			if (hithandscript != null) {
				hithandscript.shoot3 = true;
				shootclick = true;
			}
			
		} else if (shootanimation4) {
			
			// Modes 4 to 6 fire only while a use remains; because of the else-if chain, only the
			// first true mode flag is acted on.
			if (hithandscript != null&&nooffourthused>=1) {
				hithandscript.shoot4 = true;
				shootclick = true;
			}
			
		} else if (shootanimation5) {
			
			if (hithandscript != null&&nooffourthused>=1) {
				hithandscript.shoot5 = true;
				shootclick = true;
			}
			
		} else if (shootanimation6) {
			
			if (hithandscript != null&&nooffourthused>=1) {
				hithandscript.shoot6 = true;
				shootclick = true;
			}
			
		}

	}

	public void OnPointerUp() {
		if (shootanimation1) {
			if (gunscript != null) {
				gunscript.shoot = false;
			}
			if (hithandscript != null) {
				hithandscript.shoot = false;
				shootclick = false;
			}
			
		} else if (shootanimation2) {
			
			if (hithandscript != null) {
				hithandscript.shoot2 = false;
				shootclick = false;
			}
			
		} else if (shootanimation3) {
			
			if (hithandscript != null) {
				hithandscript.shoot3 = false;
				shootclick = false;
			}
			
		} else if (shootanimation4) {
			
			if (hithandscript != null) {
				hithandscript.shoot4 = false;
				shootclick = false;

				// Example: starting from 3, three releases give 2, 1 and then 0. The third release
				// resets the count to 3 and deactivates this button object, so it must be
				// reactivated before further presses.
				nooffourthused--;

				if (nooffourthused <= 0) {
					nooffourthused = 3;
					this.gameObject.SetActive(false);
				}
			}
			
		} else if (shootanimation5) {
			
			if (hithandscript != null) {
				hithandscript.shoot5 = false;
				shootclick = false;
				nooffourthused--;
				
				if (nooffourthused <= 0) {
					nooffourthused = 3;
					this.gameObject.SetActive(false);
				}
			}
			
		} else if (shootanimation6) {
			
			if (hithandscript != null) {
				hithandscript.shoot6 = false;
				shootclick = false;
				nooffourthused--;
				
				if (nooffourthused <= 0) {
					nooffourthused = 3;
					this.gameObject.SetActive(false);
				}
			}
			
		}
	}




}
