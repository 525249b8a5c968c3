/*
 * Drives the in-level UI from the intro to the result screens. Awake hides ads and sets the day
 * sky and ambient colour. Start freezes time and switches the camera four times, one second apart;
 * two seconds later Starter opens the mission panel and types the level's mission one character
 * every 0.1 seconds. OnButtonPlay restores time, starts route movement through
 * SetAllForLevels.HoMoveOn and shows the chosen control scheme. Static fields such as lvlPoints,
 * checkPoints and isStart are shared with other scripts and keep their values across scene loads,
 * so AllsStaticZero resets them before each scene change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour
{
    int lvlNo;
    int unLockedLvl;
    int carNo;
    int controlNo;
    int typedChars;
    /// <summary>
    /// The level's cash reward: GamePlayController shows it on a win and subtracts it from
    /// TotalCash on a fail or crash.
    /// </summary>
    public static int lvlPoints = 0;
    /// <summary>
    /// Raised by checkpoint triggers and shown each frame against totalCheckPoints.
    /// </summary>
    public static int checkPoints;
    public static int totalCheckPoints;
    public GameObject kartControls;
    public GameObject arrowLeft;
    public GameObject arrowRight;
    public GameObject steer;
    public GameObject gameControls;
    public Material daySky;
    public Material nightSky;
    public GameObject allPanels;
    public GameObject miniMapObjs;
    public GameObject lvlsImages;
    public GamePlayController gpc;
    public AudioClip clip;
    public AudioSource audioSource;
    public TimeController tc;
    public SetAllForLevels scriptSetAll;
    
    public Text missionText;
    public Text insText;
    public Text cashText;
    public Text checkPointsText;
    public AmbientColors ambientColors;

    /// <summary>
    /// Set once every character of the mission text has been typed; this ends the MissionCorutine
    /// chain.
    /// </summary>
    public bool isMissionTyping;
    public bool isPaused;
    public bool isPressed;
    public static bool isTime;
    public static bool isRewind;
    public static bool isStart;
    public AudioClip btnPress;
    public string mission1;

    public GameObject directionalLight;

    public static GamePlayUIController Instance;
    void Awake()
    {
        adsController.instance.showHideBanner(false);
        JsonIntAds.Instance.ShowIA(false);

        Instance = this;
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        
        directionalLight.gameObject.SetActive(true);
        
            RenderSettings.skybox = daySky;

           
            // ColorDay declares its fields in r, b, g order, but they are read here as red, green,
            // blue and alpha.
            RenderSettings.ambientLight = new Color(

                    ambientColors.colorDay.r1,
                    ambientColors.colorDay.g1,
                    ambientColors.colorDay.b1,
                    ambientColors.colorDay.a1);

    }
	// Use this for initialization
	void Start ()
	{
	    Time.timeScale = 0;
        // CamSwitch waits with WaitForSeconds, which uses scaled time, so its steps advance only
        // while Time.timeScale is above zero.
        StartCoroutine(CamSwitch());

        
       
    }

  IEnumerator  CamSwitch()
    {
        yield return new WaitForSeconds(1f);
        GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch();
        yield return new WaitForSeconds(1f);
        GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch();
        yield return new WaitForSeconds(1f);
        GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch();
        yield return new WaitForSeconds(1f);
		GameObject.FindWithTag("MainCamera").transform.GetComponent<SmoothFollow>().OnCameraSwitch();

        // Invoke also runs on scaled time; Starter is called two seconds after the fourth camera
        // switch.
        Invoke("Starter", 2f);

    }

    public void Starter()
    {
        

		lvlNo = PlayerPrefs.GetInt("LevelNo");
        unLockedLvl = PlayerPrefs.GetInt("unLockedLevel");
        controlNo = PlayerPrefs.GetInt("Controls");
        HideControls();

            // Child 4 of allPanels is the mission panel; OnButtonPlay closes it again.
            allPanels.transform.GetChild(4).gameObject.SetActive(true);

        missionText.gameObject.SetActive(true);
       
        // Only levels 1 to 5 have a mission. For any other level, nothing is typed.
        if (lvlNo == 1)
        {
            mission1 = "Obtain any one of the first 2 positions! \n CheckPoints: 1 \n OPPONENT POLICE RACERS: 2";
            StartMissionMessage(0.1f, mission1);

        }
        if (lvlNo == 2)
        {
            mission1 = "Obtain any one of the first 2 positions! \n CheckPoints: 2 \n OPPONENT POLICE RACERS: 3";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 3)
        {
            mission1 = "Obtain any one of the first 2 positions! \n CheckPoints: 3 \n OPPONENT POLICE RACERS: 3";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 4)
        {
            mission1 = "Obtain any one of the first 2 positions! \n CheckPoints: 3 \n OPPONENT POLICE RACERS: 4";
            StartMissionMessage(0.1f, mission1);


        }
        if (lvlNo == 5)
        {
            mission1 = "Obtain any one of the first 2 positions! \n CheckPoints: 4 \n OPPONENT POLICE RACERS: 5";
            StartMissionMessage(0.1f, mission1);


        }
    }

    /// <summary>
    /// StopAllCoroutines cancels any typing chain, and also any InsWait or ShowControl running on
    /// this component. isMissionTyping is cleared so the new chain can run.
    /// </summary>
    public void StartMissionMessage(float showtime, string str)
    {
        StopAllCoroutines();
        isMissionTyping = false;
        StartCoroutine(MissionCorutine(showtime,str));
    }

    /// <summary>
    /// Each call waits t, types one character and then starts a fresh copy of itself; the chain
    /// stops once missionOne sets isMissionTyping. For example, a 60-character mission at 0.1 s per
    /// character takes about six seconds.
    /// </summary>
    IEnumerator MissionCorutine(float t,string str)
    {
        if (isMissionTyping == false)
        {
            yield return new WaitForSeconds(t);
            audioSource.PlayOneShot(clip);
            missionOne(str);
            StartCoroutine(MissionCorutine(t,str));
        }
    }

    /// <summary>
    /// Reads from mission1 while checking the length of st, so both must hold the same text;
    /// typedChars is not reset here, so a second message continues from the old position.
    /// </summary>
    public void missionOne(string st)
    {
        if (typedChars < st.Length)
        {
            missionText.text += mission1[typedChars];
            typedChars++;
        }
        else
        {
            isMissionTyping = true;
            
        }
    }

 

    public void OnButtonPlay()
    {
        GetComponent<AudioSource>().PlayOneShot(btnPress);
        Time.timeScale = 1;
        // Stops the typing chain before the text is cleared, so no further characters are added to
        // the emptied field.
        StopAllCoroutines();
        scriptSetAll.HoMoveOn();
        missionText.text = string.Empty;
        allPanels.transform.GetChild(4).gameObject.SetActive(false);
        missionText.gameObject.SetActive(false);
        ShowControls();
        isTime = true;
        isStart = true;

        
    }

    

    void Update()
    {

        // Preferences are read again every frame, so controlNo matches the saved choice when
        // ShowControl reads it after its 0.2 s wait.
        lvlNo = PlayerPrefs.GetInt("LevelNo");
        carNo = PlayerPrefs.GetInt("KartNo");
        unLockedLvl = PlayerPrefs.GetInt("unLockedLevel");
        controlNo = PlayerPrefs.GetInt("Controls");

        // LevelNo 1 maps to child 0 of lvlsImages; images switched on earlier are not turned off
        // here.
        lvlsImages.transform.GetChild(lvlNo - 1).gameObject.SetActive(true);
            // Escape, which is also the Android back key, opens the pause panel only when the game
            // is not already paused.
            if (isPaused == false && Input.GetKeyUp(KeyCode.Escape))
            {
                OnButtonPause();
            }
        
        cashText.text = PlayerPrefs.GetInt("TotalCash").ToString();
        if (isRewind)
        {
            OnRewind();
        }

        // Shown as collected over total, for example "2 / 3".
        checkPointsText.text = checkPoints.ToString() + " / " + totalCheckPoints.ToString();

        

    }

  

   

    public void OnButtonMainMenu()
    {
        
        GetComponent<AudioSource>().PlayOneShot(btnPress);
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
        // Clears the shared statics, which otherwise keep their values in the next scene.
        AllsStaticZero();
    }

    public void OnBtnOk()
    {
        
    }

    /// <summary>
    /// Toggles child 1 of the object tagged PCar; isPressed records whether that child is on.
    /// </summary>
    public void OnBtnLightPress()
    {
        if (!isPressed)
        {
            GameObject.FindWithTag("PCar").transform.GetChild(1).gameObject.SetActive(true);
            isPressed = true;
        }
        else if (isPressed)
        {
            GameObject.FindWithTag("PCar").transform.GetChild(1).gameObject.SetActive(false);
            isPressed = false;
        }
    }

    public void OnRewind()
    {
        

    }

    /// <summary>
    /// Each call starts its own three-second timer, so with overlapping calls the first timer to
    /// finish clears whatever text is showing.
    /// </summary>
    public void ShowInsText(string ins)
    {

        insText.text = ins;
        StartCoroutine(InsWait());
    }
    IEnumerator InsWait()
    {
        yield return new WaitForSeconds(3);
        insText.text = string.Empty;
        
    }

    public void OnButtonNextLevel()
    {
        // Level 5 is the last level: it returns to level selection instead of raising LevelNo.
        if (lvlNo == 5)
        {
            Application.LoadLevel("LevelSelection");
            AllsStaticZero();
        }
        else
        {
            PlayerPrefs.SetInt("LevelNo", (PlayerPrefs.GetInt("LevelNo") + 1));
            GetComponent<AudioSource>().PlayOneShot(btnPress);
            Application.LoadLevel(Application.loadedLevel);

            // Closes panels 0 to 6, so allPanels needs at least seven children.
            for (int i = 0; i < 7; i++)
            {

                allPanels.transform.GetChild(i).gameObject.SetActive(false);
            }

            Time.timeScale = 1;
            AllsStaticZero();

            typedChars = 0;
        }
    }

    public void OnButtonPause()
    {
        Time.timeScale = 0;
        isPaused = true;
        allPanels.transform.GetChild(0).gameObject.SetActive(true);
        
        HideControls();

        // Pausing freezes time, opens panel 0, hides the controls and requests an offer ad.
        StartAppAd.instance.showOfferAd();
    }

    public void OnButtonResumeLevel()
    {
        Time.timeScale = 1;
        isPaused = false;
        allPanels.transform.GetChild(0).gameObject.SetActive(false);
        ShowControls();

    }

    public void OnButtonRestartLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
        AllsStaticZero();
        GetComponent<AudioSource>().PlayOneShot(btnPress);
    }

    /// <summary>
    /// Restores the shared statics that gameplay reads at level start, including the player's
    /// HurdleDetection.health, which goes back to 100.
    /// </summary>
    public void AllsStaticZero()
    {
        lvlPoints = 0;
        HurdleDetection.health = 100;        
        checkPoints = 0;
        totalCheckPoints = 0;
        isTime = false;
        isStart = false;
    }
    public void ShowControls()
    {
        
        StartCoroutine(ShowControl());

    }
    /// <summary>
    /// controlNo 0 shows the arrow buttons, 1 the steering wheel with SteeringWheelCanvas, and 2
    /// tilt steering through accelerometerController. Any other value leaves all three as they
    /// were.
    /// </summary>
    IEnumerator ShowControl()
    {
        yield return new WaitForSeconds(0.2f);
        if (controlNo == 0)
        {
            arrowLeft.gameObject.SetActive(true);
            arrowRight.gameObject.SetActive(true);
            steer.gameObject.SetActive(false);
            GetComponent<accelerometerController>().enabled = false;
            GetComponent<SteeringWheelCanvas>().enabled = false;
        }
        else if (controlNo == 1)
        {
            arrowLeft.gameObject.SetActive(false);
            arrowRight.gameObject.SetActive(false);
            steer.gameObject.SetActive(true);
            GetComponent<accelerometerController>().enabled = false;
            GetComponent<SteeringWheelCanvas>().enabled = true;

        }
        else if (controlNo == 2)
        {
            arrowLeft.gameObject.SetActive(false);
            arrowRight.gameObject.SetActive(false);
            steer.gameObject.SetActive(false);
            GetComponent<accelerometerController>().enabled = true;
            GetComponent<SteeringWheelCanvas>().enabled = false;
        }

        gameControls.gameObject.SetActive(true);

        // One second after the main controls appear, the kart's audio is unmuted and the kart
        // controls and minimap are shown.
        yield return new WaitForSeconds(1);
        GameObject.FindWithTag("PKart").transform.GetComponent<AudioSource>().mute = false;
        kartControls.gameObject.SetActive(true);
        miniMapObjs.gameObject.SetActive(true);

    }

    public void HideControls()
    {
        kartControls.gameObject.SetActive(false);
        gameControls.gameObject.SetActive(false);
        miniMapObjs.gameObject.SetActive(false);
    }

    /// <summary>
    /// Serializable so the day and night colour values can be set in the inspector; this class
    /// reads only the day values.
    /// </summary>
    [System.Serializable]
    public class AmbientColors
    {
        [System.Serializable]
        public class ColorDay
        {
            public float r1;
            public float b1;
            public float g1;
            public float a1;
        }

        [System.Serializable]
        public class ColorNight
        {
            public float r2;
            public float b2;
            public float g2;
            public float a2;
        }

        public ColorDay colorDay;
        public ColorNight colorNight;
    }
}
