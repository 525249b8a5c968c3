using UnityEngine;

/// <summary>
/// The level's time limit: counts down while the race clock runs; at zero it freezes the race and
/// shows the reward panel, which a finished rewarded video closes again (adsController.reward).
/// </summary>
public class TimeController : MonoBehaviour {

    public static TimeController Instance;
    public static float timeToCompleteLevel;
    public static bool isTimeOver;
    public float levelTime = 90;
    public GameObject RewardPannel;

	void Awake () {
        Instance = this;
	}

	// Use this for initialization
	void Start () {
        timeToCompleteLevel = levelTime;
        isTimeOver = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (GamePlayUIController.isTime && !isTimeOver)
        {
            timeToCompleteLevel -= Time.deltaTime;
            if (timeToCompleteLevel <= 0)
            {
                timeToCompleteLevel = 0;
                isTimeOver = true;
                Time.timeScale = 0;
                RewardPannel.SetActive(true);
                GamePlayUIController.Instance.HideControls();
            }
        }
	}
}
