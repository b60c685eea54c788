using UnityEngine;

/// <summary>
/// Declares no fields; both callbacks are empty, so it has no effect.
/// </summary>
public class variablemanager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
