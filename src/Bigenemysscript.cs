using UnityEngine;

/// <summary>
/// Empty behaviour that adds no logic to its GameObject.
/// </summary>
public class Bigenemysscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
