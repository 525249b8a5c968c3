/*
 * Level select screen: it clamps the saved count of unlocked levels to 1 through 5, shows that
 * many entries from levelsContent, and on a level button stores the chosen number under "LevelNo"
 * before loading the GamePlay scene. Escape on Android or the back button returns to the Settings
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour
{
    public GameObject loading;
    public GameObject bg;
    public GameObject panel1;
    public GameObject backBtn;
    public GameObject showNextBtn;
    public GameObject showPrevBtn;
    public GameObject[] levelsContent;
    public int levelOpen;
    public AudioClip bsound;
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;

    void Awake()
    {
        Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
        // A missing key reads as 0, so a first run unlocks level 1; values of 6 or more are
        // brought down to 5, the number of level buttons handled here.
        if (PlayerPrefs.GetInt("LevelOpen") <= 0)
        {
            PlayerPrefs.SetInt("LevelOpen", 1);
        }
        if (PlayerPrefs.GetInt("LevelOpen") >= 6)
        {
            PlayerPrefs.SetInt("LevelOpen", 5);
        }
        levelOpen = PlayerPrefs.GetInt("LevelOpen");
        JsonIntAds.Instance.ShowIA(false);
    }
    void Start()
    {
        JsonIntAds.Instance.ShowInterstitial();

        // All entries start hidden; Update reenables the first levelOpen of them every frame, so
        // levelsContent needs at least levelOpen entries in unlock order.
        for (int i = 0; i < levelsContent.Length; i++)
        {
            levelsContent[i].SetActive(false);
        }
        // The native exit dialog is created only when running on Android, through the Java class
        // named here.
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
    }
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.LoadLevel("Settings");
            }
        }
        for (int i = 0; i < levelOpen; i++)
        {
            levelsContent[i].transform.GetComponent<Button>().enabled = true;
            levelsContent[i].SetActive(true);
        }
    }
    public void OnBtnBack()
    {
        GetComponent<AudioSource>().PlayOneShot(bsound);
        Application.LoadLevel("Settings");
    }
    public void OnBtnLevel1()
    {
        // The level number must be saved before GamePlay loads, since LapManager, SetAllForLevels
        // and SpeedSetter read it there when they start.
        OnLoading();
        PlayerPrefs.SetInt("LevelNo", 1);
        Application.LoadLevel("GamePlay");
    }
    public void OnBtnLevel2()
    {
        OnLoading();
        PlayerPrefs.SetInt("LevelNo", 2);
        Application.LoadLevel("GamePlay");
    }
    public void OnBtnLevel3()
    {
        OnLoading();
        PlayerPrefs.SetInt("LevelNo", 3);
        Application.LoadLevel("GamePlay");
    }
    public void OnBtnLevel4()
    {
        OnLoading();
        PlayerPrefs.SetInt("LevelNo", 4);
        Application.LoadLevel("GamePlay");
    }
    public void OnBtnLevel5()
    {
        OnLoading();
        PlayerPrefs.SetInt("LevelNo", 5);
        Application.LoadLevel("GamePlay");
    }

    public void OnLoading()
    {
        JsonIntAds.Instance.ShowIA(true);
        loading.gameObject.SetActive(true);
        bg.gameObject.SetActive(false);
        StartAppAd.instance.showOfferAd();
    }
}
