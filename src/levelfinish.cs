using UnityEngine;

public class levelfinish : MonoBehaviour {

	public int levelnumber = 1;

	/// <summary>
	/// Marks this level finished in the persistent Levelno, which shows its completion panel and
	/// goes back to "Main Level" two seconds later.
	/// </summary>
	public void Ace () {
		Levelno levelnoscript = FindObjectOfType<Levelno> ();
		levelnoscript.x[levelnumber] = 1;
		levelnoscript.StartCoroutine ("nextlevel");
	}
}
