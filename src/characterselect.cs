/*
 * UI button handlers that load scenes by name. The three character buttons start the scenes "1",
 * "11" and "21", one button opens "Main Level", and the eleven level buttons hide the listed
 * canvases before loading the matching "luffy level" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class characterselect : MonoBehaviour {
	

	/// <summary>
	/// Every element must hold a Canvas component, because claenscreen reads it without a null
	/// check.
	/// </summary>
	public GameObject[] canvaslevels;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnPointerDownramadan(){
	
		Application.LoadLevel("1");
	
	}

	public void OnPointerDownhazalkom(){
		
		Application.LoadLevel("11");
		
	}

	public void OnPointerDownelkaber(){
		
		Application.LoadLevel("21");
		
	}

	public void OnPointerluffy(){

			Application.LoadLevel("Main Level");
	}



	public void OnPointerLevel1(){

		// Every level handler uses the same order, hiding the canvases first and then loading;
		// only the scene name differs.
		claenscreen ();


		Application.LoadLevel("luffy level 1");
		
	}
	public void OnPointerLevel2(){

		claenscreen ();

		
		Application.LoadLevel("luffy level 2");
		
	}
	public void OnPointerLevel3(){

		claenscreen ();


		Application.LoadLevel("luffy level 3");
		
	}
	public void OnPointerLevel4(){


		claenscreen ();


		Application.LoadLevel("luffy level 4");
		
	}
	public void OnPointerLevel5(){

		claenscreen ();


		Application.LoadLevel("luffy level 5");
		
	}
	public void OnPointerLevel6(){

		claenscreen ();


		Application.LoadLevel("luffy level 6");
		
	}
	public void OnPointerLevel7(){

		claenscreen ();


		Application.LoadLevel("luffy level 7");
		
	}
	public void OnPointerLevel8(){

		claenscreen ();


		Application.LoadLevel("luffy level 8");
		
	}
	public void OnPointerLevel9(){

		claenscreen ();


		Application.LoadLevel("luffy level 9");
		
	}
	public void OnPointerLevel10(){

		claenscreen ();


		Application.LoadLevel("luffy level 10");
		
	}
	public void OnPointerLevel11(){

		claenscreen ();


		Application.LoadLevel("luffy level 11");
		
	}


	/// <summary>
	/// This disables only the Canvas component, not the GameObject, so those objects and their
	/// scripts stay active.
	/// </summary>
	public void claenscreen(){
	
		for (int i = 0; i < canvaslevels.Length; i++)
		{
			canvaslevels[i].GetComponent<Canvas>().enabled=false;
		}

	}

}
