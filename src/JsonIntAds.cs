/*
 * Chooses between an Appodeal interstitial and an in-scene fallback panel. Fallback and IA
 * toggling both look up the object tagged CanvasInstantiate on each call and switch its children
 * by index, so the hierarchy's child order is part of the contract.
 */
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
public class JsonIntAds : MonoBehaviour {

    public static JsonIntAds Instance;
    public GameObject backfillIntAds;
    public GameObject cg;
    // Use this for initialization
    void Start()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowInterstitial()
    {
        backfillIntAds = GameObject.FindGameObjectWithTag("CanvasInstantiate");
        //IA is Available and Not Empty (Not Precache)
        if (Appodeal.isLoaded(Appodeal.INTERSTITIAL) && !Appodeal.isPrecache(Appodeal.INTERSTITIAL))
        {

            adsController.instance.showInterstitial();

        }
        else
        {
            Debug.Log(">>>>>hereeeeeee");
            //IA is Unavailable and Empty, show JsonInt
            cg = GameObject.Find("CanvasBC");
            // This hides the first child of CanvasBC and shows the third child of the tagged
            // canvas, the same swap ShowJsonInt performs.
            cg.transform.GetChild(0).gameObject.SetActive(false);
            backfillIntAds.gameObject.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    public void ShowJsonInt()
    {
        backfillIntAds = GameObject.FindGameObjectWithTag("CanvasInstantiate");
        cg = GameObject.Find("CanvasBC");
        cg.transform.GetChild(0).gameObject.SetActive(false);
        backfillIntAds.gameObject.transform.GetChild(2).gameObject.SetActive(true);
    }

    public void ShowIA(bool value)
    {
        backfillIntAds = GameObject.FindGameObjectWithTag("CanvasInstantiate");
        // The first child of the tagged canvas is shown or hidden to match value.
        backfillIntAds.gameObject.transform.GetChild(0).gameObject.SetActive(value);
    }

   
}
