/*
 * Tracks one kart's progress around a track as an index into an ordered waypoint list plus a lap
 * count, and ranks it against other karts. Awake picks the waypoint parent for the level saved
 * under "LevelNo" and copies its children in hierarchy order, which Start relies on being filled.
 * Each frame Update shows or hides the wrong-way marker from the angle between the kart's forward
 * axis and the next waypoint, then advances the waypoint index once the kart is close enough.
 * PositionManager ranks karts through CompareDistanceToOthers, which reads CurrentLap,
 * CurrentWaypointnumber and RelativeDistance of every car.
 */
using UnityEngine;
using UnityEngine.UI;
public class LapManager : MonoBehaviour {
    /// <summary>
    /// SpeedSetter.Starter overwrites TotalLaps with 1 for the player and each opponent; lvlNo is
    /// read from PlayerPrefs in Awake.
    /// </summary>
    public int TotalLaps,lvlNo;
    public int CurrentLap=0;
    public Transform[] TotalWaypoints;
    /// <summary>
    /// Index of the waypoint this kart must reach next; it wraps to 0 after the last one, which is
    /// the moment a lap is counted.
    /// </summary>
    public int CurrentWaypointnumber = 0;
    public GameObject CurrentWaypoint;
    public GameObject wrongWay;
    public Transform target;
    public Transform L1cols,L2cols,L3cols,L4cols,L5cols;

	void Awake () {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        // Waypoint order is the child order under the chosen parent, so reordering children in the
        // hierarchy changes the route; a level number outside 1 to 5 leaves TotalWaypoints as
        // assigned in the Inspector.
        if(lvlNo==1)
        {
            TotalWaypoints = new Transform[L1cols.childCount];
            for (int i = 0; i < TotalWaypoints.Length; i++)
            {
                TotalWaypoints[i] = L1cols.GetChild(i).transform;
                Debug.Log(L1cols.GetChild(i).transform.name);
            }
        }
        if(lvlNo==2)
        {
            TotalWaypoints = new Transform[L2cols.childCount];
            for (int i = 0; i < TotalWaypoints.Length; i++)
            {
                TotalWaypoints[i] = L2cols.GetChild(i).transform;
                Debug.Log(L2cols.GetChild(i).transform.name);
            }
        }
        if(lvlNo==3)
        {
            TotalWaypoints = new Transform[L3cols.childCount];
            for (int i = 0; i < TotalWaypoints.Length; i++)
            {
                TotalWaypoints[i] = L3cols.GetChild(i).transform;
                Debug.Log(L3cols.GetChild(i).transform.name);
            }
        }
        if(lvlNo==4)
        {
            TotalWaypoints = new Transform[L4cols.childCount];
            for (int i = 0; i < TotalWaypoints.Length; i++)
            {
                TotalWaypoints[i] = L4cols.GetChild(i).transform;
                Debug.Log(L4cols.GetChild(i).transform.name);
            }
        }
        if (lvlNo == 5)
        {
            TotalWaypoints = new Transform[L5cols.childCount];
            for (int i = 0; i < TotalWaypoints.Length; i++)
            {
                TotalWaypoints[i] = L5cols.GetChild(i).transform;
                Debug.Log(L5cols.GetChild(i).transform.name);
            }
        }
	}

    // Use this for initialization
    void Start () {
        Debug.Log(CurrentWaypointnumber + " :kjhg");
        CurrentWaypoint = TotalWaypoints[CurrentWaypointnumber].gameObject;
        // target is this kart itself, so the wrong-way check in Update measures from its own
        // position and facing.
        target = transform;
    }
	
	// Update is called once per frame
	void Update () {
        if (wrongWay)
        {
            Vector3 relative = TotalWaypoints[CurrentWaypointnumber].position - target.position; //relative vector from this to object
            Vector3 up = target.forward;
            // Vector3.Angle returns 0 to 180 degrees, so the marker shows only when the next
            // waypoint lies more than 120 degrees off the forward axis, for example 150 degrees
            // when it is mostly behind.
            float angle = Vector3.Angle(relative, up);
            // Once the race has been won or lost the marker keeps its last state.
            if (!GameFlagsManager.IsGameSucceed && !GameFlagsManager.IsGameFailed)
            {
                if (angle <= 120 && angle >= -120)
                {
                    wrongWay.SetActive(false);
                    Debug.Log("wrong way false");
                }
                else
                {
                    wrongWay.SetActive(true);
                    Debug.Log("wrong way true");
                }
            }
        }
        CheckThecheckPoint();
	}

    void CheckThecheckPoint()
    {
        // A waypoint counts as reached when the kart is within 20 world units of its position.
        if (Vector3.Distance(transform.position, TotalWaypoints[CurrentWaypointnumber].position) < 20)
        {
            // Reaching the last waypoint completes a lap: the lap count rises, capped at
            // TotalLaps, and the index wraps to 0. Example with TotalLaps 1: CurrentLap goes from
            // 0 to 1, equals TotalLaps, and the race ends here.
            if (TotalWaypoints.Length - 1 == CurrentWaypointnumber)
            {
                if (CurrentLap != TotalLaps)
                {
                    CurrentLap++;
                }
                if (CurrentLap == TotalLaps)
                {
                    // Only the kart tagged PKart while PositionManager.playerRank is 1 wins,
                    // adding 200 to the level points and to the saved TotalCash; every kart that
                    // finishes reaches this check, so an opponent finishing also calls Failed.
                    if (transform.tag == "PKart" && PositionManager.playerRank == 1)
                    {
                        GamePlayUIController.lvlPoints += 200;
                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 200);
                        GameObject.FindWithTag("GameController2").GetComponent<GamePlayController>().Win();
                    }
                    else
                    {
                        GameObject.FindWithTag("GameController2").GetComponent<GamePlayController>().Failed();
                    }
                }
                CurrentWaypointnumber = 0;
            }
            else
            {
                CurrentWaypointnumber++;
            }
            CurrentWaypoint = TotalWaypoints[CurrentWaypointnumber].gameObject;
        }
    }

    /// <summary>
    /// Straight-line distance to the next waypoint, used in CompareDistanceToOthers to break ties
    /// between karts on the same lap and waypoint index.
    /// </summary>
    public float RelativeDistance()
    {
        return (transform.position - TotalWaypoints[CurrentWaypointnumber].position).magnitude;
    }

    /// <summary>
    /// Returns a 1-based rank by counting karts ahead: start at 1 and add one for each other kart
    /// on a later lap, on the same lap with a higher waypoint index, or on the same lap and index
    /// and at least as close to it. Example on one lap, this at index 3 and 4.0 units away; others
    /// at index 5, at index 3 and 6.0 away, and at index 2 give rank 2.
    /// </summary>
    public int CompareDistanceToOthers(LapManager[] laps)
    {
        int rank = 1;
        for (int i = 0; i < laps.Length; i++)
        {
            // The array passed in contains this kart as well, so it is skipped by reference.
            if (laps[i] != this)
            {
                if (laps[i].CurrentLap == CurrentLap)
                {
                    if (CurrentWaypointnumber == laps[i].CurrentWaypointnumber)
                    {
                        if (RelativeDistance() < laps[i].RelativeDistance())
                        {

                        }
                        else
                        {
                            rank++;
                        }
                    }
                    else if (CurrentWaypointnumber > laps[i].CurrentWaypointnumber)
                    {

                    }
                    else if (CurrentWaypointnumber < laps[i].CurrentWaypointnumber)
                    {
                        rank++;
                    }
                    else
                    {
                        rank++;
                        Debug.Log("Second");
                    }
                }
                else if (laps[i].CurrentLap < CurrentLap)
                {

                }
                else
                {
                    rank++;
                    Debug.Log("Lap Is Differernt");
                }
            }
        }
        return rank;
    }
}
