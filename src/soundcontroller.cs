using UnityEngine;

public class soundcontroller : MonoBehaviour {
    public AudioClip[] backgroundmusic;
    public bool firsttime = true;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Plays backgroundmusic[0] on the first Player entry only; needs an AudioSource on this
    /// object.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player" && firsttime)
        {
            GetComponent<AudioSource>().clip = backgroundmusic[0];
            GetComponent<AudioSource>().Play();
            firsttime = false;
        }
    }
}
