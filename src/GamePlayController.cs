/*
 * Runs a level from start to result. Start reads the saved LevelNo, activates only that level's
 * child under levelObjects and sets time to normal speed. While GamePlayUIController.isStart is
 * set, Update adds up the elapsed seconds. Win, Failed and Crashed each open a result panel by
 * child index, hide the controls through GamePlayUIController, freeze time and show interstitial
 * ads. Win awards stars by PositionManager.playerRank and raises LevelOpen when the level just
 * played is the highest unlocked one. Failed and Crashed subtract the level's points from the
 * saved TotalCash.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour {
    public static float distance = 0;
    int lvlNo;
    int unLockedLvl;
    public GameObject allPanels;
    public GameObject levelObjects;
    public GamePlayUIController gpuiScript;

    public AudioClip failSound;
    public AudioClip winSound;
    
    public Text pointsText;
    public Text timeText;
    public  Text failText;
    public Text crashText;
    public Text posText;
    public GameObject starsEarned;
    int ntime;
    float myTime;

    public static GamePlayController Instance;
    public static float percentHealth;
    public static float percentStars;
    
    // Use this for initialization
    void Start() { Instance = this; Starter(); }

    public void Starter() {
        
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        unLockedLvl = PlayerPrefs.GetInt("LevelOpen");
        
        // An unset LevelNo reads as 0, so 1 is saved and the scene is reloaded.
        if (lvlNo == 0)
        {
            PlayerPrefs.SetInt("LevelNo", 1);
            Application.LoadLevel(Application.loadedLevel);
        }

        // Needs at least five children under levelObjects. Level numbers map to child indexes one
        // lower; for example, LevelNo 3 activates child 2.
        for (int i = 0; i < 5; i++)
        {
            levelObjects.transform.GetChild(i).gameObject.SetActive(false);
        }
        levelObjects.transform.GetChild(lvlNo - 1).gameObject.SetActive(true);

        Time.timeScale = 1;
    }
	
	// Update is called once per frame
	void Update () {
        

        if (GamePlayUIController.isStart == true)
        {
            myTime = myTime + Time.deltaTime;
        // Truncated to whole seconds for the result text; for example, 12.8 s shows as 12.
        ntime = (int)myTime; }
	}


    public void Win()
    {
      
        Debug.Log("in win");
        
        Debug.Log("before :" + percentStars);
        allPanels.transform.GetChild(2).gameObject.SetActive(true);
        posText.text = "Congratulations!\n Position obtained: " + PositionManager.playerRank;

        // Rank 1 shows three stars, rank 2 two and rank 3 one; any other rank shows none.
        if (PositionManager.playerRank == 1)
        {
            starsEarned.transform.GetChild(0).gameObject.SetActive(true);
            starsEarned.transform.GetChild(1).gameObject.SetActive(true);
            starsEarned.transform.GetChild(2).gameObject.SetActive(true);
        
        }
        else if (PositionManager.playerRank == 2)
        {
            starsEarned.transform.GetChild(0).gameObject.SetActive(true);
            starsEarned.transform.GetChild(1).gameObject.SetActive(true);
           
        }
        else if (PositionManager.playerRank == 3)
        {
            starsEarned.transform.GetChild(0).gameObject.SetActive(true);
            
        }
        pointsText.text = "Cash Reward: $" + GamePlayUIController.lvlPoints.ToString();
        timeText.text = "Time Elapsed: " + ntime.ToString() + " sec";
        gpuiScript.HideControls();
        // With timeScale at 0, physics and scaled-time waits stop until a button sets it back to
        // 1.
        Time.timeScale = 0;

        // Only finishing the newest unlocked level unlocks the next one. For example, LevelNo 3
        // with LevelOpen 3 sets LevelOpen to 4, while replaying level 2 leaves it unchanged.
        if (lvlNo == unLockedLvl)
        {

            PlayerPrefs.SetInt("LevelOpen", (PlayerPrefs.GetInt("LevelOpen") + 1));

        }

        JsonIntAds.Instance.ShowInterstitial();
        JsonIntAds.Instance.ShowIA(true);
    }
    

    
    public void Failed()
    {

        Debug.Log("in Fail");
        // Takes this level's points back out of the saved cash total; Crashed does the same.
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") - GamePlayUIController.lvlPoints));
        failText.text = "The rival has reached the finish line before you. \n Better luck next time";
        allPanels.transform.GetChild(1).gameObject.SetActive(true);
        gpuiScript.HideControls();
        Time.timeScale = 0;
        JsonIntAds.Instance.ShowInterstitial();
        JsonIntAds.Instance.ShowIA(true);

    }
    public void Crashed()
    {
		Debug.Log("in Crash");
        PlayerPrefs.SetInt("TotalCash", (PlayerPrefs.GetInt("TotalCash") - GamePlayUIController.lvlPoints));
        allPanels.transform.GetChild(5).gameObject.SetActive(true);
        crashText.text = "Extreme damage done to the car. \n Try again by pressing the Restart.";

        gpuiScript.HideControls();
        Time.timeScale = 0;
        JsonIntAds.Instance.ShowInterstitial();
        JsonIntAds.Instance.ShowIA(true);

    }
}
