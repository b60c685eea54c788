/*
 * Persists a score and the unlock values for levels 2 through 10 as JSON in a file, and keeps them
 * in step with the x array of the Levelno component on the same GameObject. Start loads the file
 * and pushes the values into x. Each frame, Update reads x back into the fields and into
 * levelsnumbers, and saves or loads when the inspector flags are set. Saving also happens on
 * Escape before quitting, on disable and on application quit, and OnEnable loads.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Stores the score and level unlock values as JSON in score.dat under Application.persistentDataPath.
/// </summary>
public class saveandloaddata : MonoBehaviour {
	public int Score;
    public GameObject[] canvaslevels;
    public int[] levelsnumbers;
    Levelno levelnoscript;
    public bool loadbutton;
    public bool savebutton;
    public int level2;
    public int level3;
    public int level4;
    public int level5;
    public int level6;
    public int level7;
    public int level8;
    public int level9;
    public int level10;
    void Start ()
	{
        levelnoscript = GetComponent<Levelno>();
        // Loading before the copy means x receives the saved values instead of the inspector
        // defaults.
        Load();
        // Index 0 is never written here, so level N lands in x[N-1]; for example, level5 goes to
        // x[4].
        levelnoscript.x[1] = level2;
        levelnoscript.x[2] = level3;
        levelnoscript.x[3] = level4;
        levelnoscript.x[4] = level5;
        levelnoscript.x[5] = level6;
        levelnoscript.x[6] = level7;
        levelnoscript.x[7] = level8;
        levelnoscript.x[8] = level9;
        levelnoscript.x[9] = level10;

    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Save();
            Application.Quit();
        }
        // The bound is canvaslevels.Length, so x and levelsnumbers need at least that many
        // entries. Entries are only ever set to 1 here, never cleared.
        for (int i = 0; i < canvaslevels.Length; i++)
        {
            if ((levelnoscript!=null) && levelnoscript.x[i] == 1)
            {

                levelsnumbers[i] = 1;
                
            }

        }
        // Copying x back keeps the fields current, so a later Save writes the latest values.
        level2 = levelnoscript.x[1];
        level3 = levelnoscript.x[2];
        level4 = levelnoscript.x[3];
        level5 = levelnoscript.x[4];
        level6 = levelnoscript.x[5];
        level7 = levelnoscript.x[6];
        level8 = levelnoscript.x[7];
        level9 = levelnoscript.x[8];
        level10 = levelnoscript.x[9];
        // These flags are checked every frame, so while one stays true its call repeats each
        // frame.
        if (loadbutton)
        {
            Load();

        }
        if (savebutton)
        {
            Save();

        }

    }
    void OnApplicationQuit()
    {
        Save();
    }
    void OnDisable()
    {
        Save();
    }
    void OnEnable()
    {
        Load();
    }
    public void Save()
    {
        ScoreData data = new ScoreData();
        data.Score = this.Score;
        data.level2 = level2;
        data.level3 = level3;
        data.level4 = level4;
        data.level5 = level5;
        data.level6 = level6;
        data.level7 = level7;
        data.level8 = level8;
        data.level9 = level9;
        data.level10 = level10;
        // levelsnumbers is written to the file, but Load does not read it back.
        data.levelsnumbers = levelsnumbers;
        File.WriteAllText(Application.persistentDataPath + "/score.dat", JsonUtility.ToJson(data));
    }
    public void Load()
    {
        // If the file is missing, every field keeps its current value.
        if (File.Exists(Application.persistentDataPath + "/score.dat"))
        {
            ScoreData d = null;
            // Malformed JSON makes FromJson throw ArgumentException, which is handled like an
            // empty result: Load returns and changes nothing.
            try
            {
                d = JsonUtility.FromJson<ScoreData>(File.ReadAllText(Application.persistentDataPath + "/score.dat"));
            }
            catch (System.ArgumentException)
            {
                d = null;
            }
            if (d == null)
            {
                return;
            }
            this.Score = d.Score;
            level2 = d.level2;
            level3 = d.level3;
            level4 = d.level4;
            level5 = d.level5;
            level6 = d.level6;
            level7 = d.level7;
            level8 = d.level8;
            level9 = d.level9;
            level10 = d.level10;
        }
        
        
    }

}
/// <summary>
/// JsonUtility needs the Serializable attribute and public fields, and these fields set the JSON
/// keys.
/// </summary>
[System.Serializable]
class ScoreData
{
    public int Score;
    public int[] levelsnumbers;
    public int level2;
    public int level3;
    public int level4;
    public int level5;
    public int level6;
    public int level7;
    public int level8;
    public int level9;
    public int level10;
}
