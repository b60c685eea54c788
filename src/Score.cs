using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public int score = 0;				// The player's score.

	// Update is called once per frame
	void Update () {
		// Shows the score in the UI Text on this object.
		GetComponent<Text> ().text = "Score: " + score;
	}
}
