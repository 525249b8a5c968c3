/*
 * Refreshes the race HUD each frame with the player's lap as current over total and with ranks
 * from LapManager.CompareDistanceToOthers over the whole opponentCars array. Element 0 is treated
 * as the player, and its rank goes into the static playerRank that LapManager checks when a kart
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;
public class PositionManager : MonoBehaviour {
    public LapManager[] opponentCars;
    int Playerposition = 0;
    int PlayerCurrentLap;
    GameObject playerCurrentWaypoint;
    public LapManager playerLap;
    public Text E1Pos, E2Pos, E3Pos, E4Pos, E5Pos, lapText,playerPosText;
    public static int playerRank = 0;
	// Use this for initialization
	void Start ()
    {
        Debug.Log("total laps "+playerLap.TotalLaps);
	}
	
	// Update is called once per frame
	void Update ()
    {
        lapText.text = playerLap.CurrentLap.ToString() + " / "+ playerLap.TotalLaps.ToString();
        // opponentCars needs at least six entries: index 0 for the player and 1 to 5 for the
        // labels E1Pos to E5Pos.
        playerPosText.text = "Pos: " + opponentCars[0].CompareDistanceToOthers(opponentCars).ToString();
        playerRank = opponentCars[0].CompareDistanceToOthers(opponentCars);
        E1Pos.text = opponentCars[1].CompareDistanceToOthers(opponentCars).ToString();
        E2Pos.text = opponentCars[2].CompareDistanceToOthers(opponentCars).ToString();
        E3Pos.text = opponentCars[3].CompareDistanceToOthers(opponentCars).ToString();
        E4Pos.text = opponentCars[4].CompareDistanceToOthers(opponentCars).ToString();
        E5Pos.text = opponentCars[5].CompareDistanceToOthers(opponentCars).ToString();
    }
}
