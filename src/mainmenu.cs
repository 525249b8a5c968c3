/*
 * Main menu controller: Start shows the banner and calls ShowIA(true), and shows an interstitial
 * only when the static isBackToMainMenu is set. Escape opens the exit panel and hides the menu and
 * banner; OnBtnNo reverses that and OnBtnYes quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour {
    public static string PACKAGE_NAME = "com.example.kids.police.car.racing"; //put your application package name
    public static string EMAIL_VERSION = "1.0";
    public static string EMAIL_ID = "feedback@studio.example";
    public static string body=string.Empty;
    public static string EMAIL_SUBJECT = "Kids Police Car Racing";

    private Ray ray;
    private RaycastHit hit;
    public AudioClip btnPressed;
    public GameObject exitPanel;
    public GameObject mainpannel;
    public static bool isBackToMainMenu;
    private bool ads;
    void Start()
    {        
        adsController.instance.showHideBanner(true);
        JsonIntAds.Instance.ShowIA(true);
        if (isBackToMainMenu)
        {
            JsonIntAds.Instance.ShowInterstitial();
        }
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            exitPanel.gameObject.SetActive(true);
            mainpannel.SetActive(false);
            JsonIntAds.Instance.ShowIA(false);
            adsController.instance.showHideBanner(false);
            JsonIntAds.Instance.ShowInterstitial();
        }
    }
    public void OnBtnPlay()
    {
        Application.LoadLevel("Settings");
        // The static flag outlives the scene change and nothing here clears it, so every later
        // return to this menu shows an interstitial in Start.
        isBackToMainMenu = true;
    }
    public void OnBtnMoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }
    public void OnBtnFeedBack()
    {
        // Subject and body are percent-escaped so spaces and symbols survive in the mailto link;
        // body stays empty unless other code assigns the static field.
        Application.OpenURL("mailto:" + EMAIL_ID + "?subject=" + System.Uri.EscapeDataString(EMAIL_SUBJECT) + "&body=" + System.Uri.EscapeDataString(body));
    }
    public void OnBtnYes()
    {
        Application.Quit();
    }
    public void OnBtnNo()
    {
        exitPanel.gameObject.SetActive(false);
        JsonIntAds.Instance.ShowIA(true);
        adsController.instance.showHideBanner(true);
        mainpannel.SetActive(true);
    }
}
