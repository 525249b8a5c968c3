/*
 * Sets up the race scene for the saved level. SetterForAll, run from Start, stores the level's
 * checkpoint count in GamePlayUIController.totalCheckPoints and activates the matching number of
 * opponents. HoMoveOn starts a coroutine that, 1.5 seconds later, has SpeedSetter assign opponent
 * speeds, paths and lap totals, then enables each opponent's hoMove component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SetAllForLevels : MonoBehaviour {
    public GameObject[] allPlayerVehicles;
    public GameObject[] allOpponentVehicles;
    public GamePlayUIController gpuicScript;
    int lvlNo,vehicleNo;
     
    // Use this for initialization
    void Start () {
        Starter();
	}

    public void Starter()
    {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        vehicleNo = PlayerPrefs.GetInt("VehicleNo");
        SetterForAll();
    }
	
	// Update is called once per frame
	void Update () {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        vehicleNo = PlayerPrefs.GetInt("VehicleNo");
    }

    public void SetterForAll()
    {
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        Debug.Log("from setter lvl is " + lvlNo);
        // Levels 1 to 5 use 1, 2, 3, 3 and 4 checkpoints with 2, 3, 3, 4 and 5 opponents; any
        // other level number changes nothing.
        if (lvlNo == 1)
        {
            GamePlayUIController.totalCheckPoints = 1;
            ShowOpponents(2);
        }
        if(lvlNo == 2)
        {
            GamePlayUIController.totalCheckPoints = 2;
            ShowOpponents(3);
        }
        if (lvlNo == 3)
        {
            GamePlayUIController.totalCheckPoints = 3;
            ShowOpponents(3);
        }
        if (lvlNo == 4)
        {
            GamePlayUIController.totalCheckPoints = 3;
            ShowOpponents(4);
        }
        if (lvlNo == 5)
        {
            GamePlayUIController.totalCheckPoints =4;
            ShowOpponents(5);
        }
    }
    /// <summary>
    /// Hides all opponents, then shows the first noOfOpponents; the count must not exceed
    /// allOpponentVehicles.Length.
    /// </summary>
    void ShowOpponents(int noOfOpponents)
    {
        for (int i =0;i< allOpponentVehicles.Length; i++)
        {
            allOpponentVehicles[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < noOfOpponents; i++)
        {
            allOpponentVehicles[i].gameObject.SetActive(true);
        }
    }
    public void HoMoveOn()
    {
        StartCoroutine(EnableHoMoveAfterDelay());
    }
    IEnumerator EnableHoMoveAfterDelay()
    {
        yield return new WaitForSeconds(1.5f);
        // Speeds and paths are assigned before hoMove is enabled, so opponents start moving with
        // their level settings; the object tagged GameController2 must carry a SpeedSetter.
        GameObject.FindWithTag("GameController2").transform.GetComponent<SpeedSetter>().Starter();
        for (int i = 0; i < allOpponentVehicles.Length; i++)
        {
            allOpponentVehicles[i].transform.GetComponent<hoMove>().enabled = true;
        }
    }
}
