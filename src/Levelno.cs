/*
 * Keeps one object alive across scenes that watches the per-level counters in x and, on the first
 * frame a level's counter reaches 1 or more, shows that level's canvas and marks it in y. Start
 * zeroes x and y and hides every canvas in canvaslevels, so nothing shows until another script
 * raises an x entry. Update then checks the levels in order, each at most once.
 */
using UnityEngine;
using System.Collections;

public class Levelno : MonoBehaviour {

    /// <summary>
    /// The first Levelno to run Start claims this; any later one destroys its own object.
    /// </summary>
    private static Levelno _instance;


    /// <summary>
    /// Each flag starts true and is cleared when its canvas is shown, so that level's branch never
    /// fires again; Start does not reset these flags.
    /// </summary>
    public bool level1finish = true;
    public bool level2finish = true;
    public bool level3finish = true;
    public bool level4finish = true;
    public bool level5finish = true;
    public bool level6finish = true;
    public bool level7finish = true;
    public bool level8finish = true;
    public bool level9finish = true;
    public bool level10finish = true;
    public bool level11finish = true;
    public bool level12finish = true;
    public bool level13finish = true;

    /// <summary>
    /// Update reads indices 1 through 13, so this needs at least 14 entries; index 0 is zeroed but
    /// never checked.
    /// </summary>
    public int[] x;

    /// <summary>
    /// Entry i is the canvas for level i+1; Update reads indices 0 through 12.
    /// </summary>
    public GameObject[] canvaslevels;

    /// <summary>
    /// Entry i becomes 1 once level i+1's canvas has been shown.
    /// </summary>
    public int[] y;

    void Start()
    {
        if (!_instance)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // Keeps this object, with its arrays and flags, across scene loads.
        DontDestroyOnLoad(gameObject);

        for (int i = 0; i < x.Length; i++)
        {
            x[i] = 0;
        }

        for (int i = 0; i < canvaslevels.Length; i++)
        {
            canvaslevels[i].GetComponent<Canvas>().enabled = false;
        }

        for (int i = 0; i < y.Length; i++)
        {
            y[i] = 0;
        }
    }
    void Update()
    {
        // The else-if chain shows at most one canvas per frame: if levels 1 and 2 both qualify,
        // level 1 shows now and level 2 on the next frame, once level1finish is false.
        if (level1finish == true && x[1] >= 1)
        {
            canvaslevels[0].GetComponent<Canvas>().enabled = true;
            level1finish = false;
            y[0] = 1;
        }
        else

        if (level2finish == true && x[2] >= 1)
        {
            canvaslevels[1].GetComponent<Canvas>().enabled = true;
            level2finish = false;
            y[1] = 1;
        }
        else

        if (level3finish == true && x[3] >= 1)
        {
            canvaslevels[2].GetComponent<Canvas>().enabled = true;
            level3finish = false;
            y[2] = 1;
        }
        else

        if (level4finish == true && x[4] >= 1)
        {
            canvaslevels[3].GetComponent<Canvas>().enabled = true;
            level4finish = false;
            y[3] = 1;
        }
        else

        if (level5finish == true && x[5] >= 1)
        {
            canvaslevels[4].GetComponent<Canvas>().enabled = true;
            level5finish = false;
            y[4] = 1;
        }
        else

        if (level6finish == true && x[6] >= 1)
        {
            canvaslevels[5].GetComponent<Canvas>().enabled = true;
            level6finish = false;
            y[5] = 1;
        }
        else

        if (level7finish == true && x[7] >= 1)
        {
            canvaslevels[6].GetComponent<Canvas>().enabled = true;
            level7finish = false;
            y[6] = 1;
        }
        else

        if (level8finish == true && x[8] >= 1)
        {
            canvaslevels[7].GetComponent<Canvas>().enabled = true;
            level8finish = false;
            y[7] = 1;
        }
        else

        if (level9finish == true && x[9] >= 1)
        {
            canvaslevels[8].GetComponent<Canvas>().enabled = true;
            level9finish = false;
            y[8] = 1;
        }
        else

        if (level10finish == true && x[10] >= 1)
        {
            canvaslevels[9].GetComponent<Canvas>().enabled = true;
            level10finish = false;
            y[9] = 1;
        }
        else

        if (level11finish == true && x[11] >= 1)
        {
            canvaslevels[10].GetComponent<Canvas>().enabled = true;
            level11finish = false;
            y[10] = 1;
        }
        else

        if (level12finish == true && x[12] >= 1)
        {
            canvaslevels[11].GetComponent<Canvas>().enabled = true;
            level12finish = false;
            y[11] = 1;
        }
        else

        if (level13finish == true && x[13] >= 1)
        {
            canvaslevels[12].GetComponent<Canvas>().enabled = true;
            level13finish = false;
            y[12] = 1;
        }
    }

    /// <summary>
    /// Waits two seconds of scaled game time, then loads the scene named Main Level.
    /// </summary>
    private IEnumerator nextlevel()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Main Level");
    }
}
