/*
 * Configures opponent driving for the current level when Starter is called, which SetAllForLevels
 * does 1.5 seconds after HoMoveOn. It sets TotalLaps to 1 on the first player and on every
 * opponent's LapManager, then gives each opponent used by that level a hoMove speed and a path
 * from lvlPaths. Start and Update only refresh lvlNo from PlayerPrefs; Starter reads it again
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpeedSetter : MonoBehaviour
{
    public PathManager[] lvlPaths;
    public GameObject[] allPlayers;
    public GameObject[] allOpponents;
    int lvlNo;

    // Use this for initialization
    void Start () {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
    }

    public void Starter()
    {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        // Every race here is a single lap, whatever TotalLaps held from the Inspector; with 1, the
        // first pass of the last waypoint ends the race.
        allPlayers[0].transform.GetComponent<LapManager>().TotalLaps = 1;
        for (int i = 0; i < allOpponents.Length; i++)
        {
            allOpponents[i].transform.GetComponent<LapManager>().TotalLaps = 1;
        }
        // Opponent counts used per level match SetAllForLevels.ShowOpponents: 2, 3, 3, 4 and 5 for
        // levels 1 to 5, so allOpponents needs at least that many entries, each with a hoMove
        // component.
        if (lvlNo == 1)
        {
            // Speeds rise with the level, from 20.0 to 20.5 in level 1 up to 29.0 to 31.5 in level
            // 5.
            allOpponents[0].transform.GetComponent<hoMove>().speed = 20.5f;
            allOpponents[1].transform.GetComponent<hoMove>().speed = 20.0f;

            // lvlPaths needs two entries: across all levels opponents at even indices take path 0
            // and those at odd indices take path 1.
            allOpponents[0].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[1].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
        }
        if(lvlNo==2)
        {
            allOpponents[0].transform.GetComponent<hoMove>().speed = 23.5f;
            allOpponents[1].transform.GetComponent<hoMove>().speed = 22.5f;
            allOpponents[2].transform.GetComponent<hoMove>().speed = 21.5f;

            allOpponents[0].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[1].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
            allOpponents[2].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
        }
        if(lvlNo==3)
        {
            allOpponents[0].transform.GetComponent<hoMove>().speed = 26.5f;
            allOpponents[1].transform.GetComponent<hoMove>().speed = 27.5f;
            allOpponents[2].transform.GetComponent<hoMove>().speed = 25.5f;

            allOpponents[0].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[1].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
            allOpponents[2].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
        }
        if(lvlNo==4)
        {
            allOpponents[0].transform.GetComponent<hoMove>().speed = 30.5f;
            allOpponents[1].transform.GetComponent<hoMove>().speed = 31.5f;
            allOpponents[2].transform.GetComponent<hoMove>().speed = 29.5f;
            allOpponents[3].transform.GetComponent<hoMove>().speed = 30.5f;

            allOpponents[0].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[1].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
            allOpponents[2].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[3].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
        }
        if(lvlNo==5)
        {
            allOpponents[0].transform.GetComponent<hoMove>().speed = 31.5f;
            allOpponents[1].transform.GetComponent<hoMove>().speed = 31.0f;
            allOpponents[2].transform.GetComponent<hoMove>().speed = 31.0f;
            allOpponents[3].transform.GetComponent<hoMove>().speed = 30.5f;
            allOpponents[4].transform.GetComponent<hoMove>().speed = 29.0f;

            allOpponents[0].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[1].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
            allOpponents[2].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
            allOpponents[3].transform.GetComponent<hoMove>().SetPath(lvlPaths[1]);
            allOpponents[4].transform.GetComponent<hoMove>().SetPath(lvlPaths[0]);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
    }
}
