/*
 * Settings screen that saves the chosen control scheme under "Controls" as 0 from the arrow
 * button, 1 from steer and 2 from tilt, making the chosen button the only non-interactable one.
 * Back loads MainMenu and next loads LevelSelection.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingsController : MonoBehaviour {
    public Button arrowBtn, steerBtn, tiltBtn;
    public Slider modeSlider;
    public Text dayNightText;
    /// <summary>
    /// Start does not read the saved scheme back, so the buttons open in their Inspector state.
    /// </summary>
    void Start ()
    {
        JsonIntAds.Instance.ShowIA(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void OnBtnArrow()
    {
        arrowBtn.interactable = false;
        steerBtn.interactable = true;
        tiltBtn.interactable = true;
        PlayerPrefs.SetInt("Controls", 0);
    }

    public void OnBtnSteer()
    {
        arrowBtn.interactable = true;
        steerBtn.interactable = false;
        tiltBtn.interactable = true;
        PlayerPrefs.SetInt("Controls", 1);
    }

    public void OnBtnTilt()
    {
        arrowBtn.interactable = true;
        steerBtn.interactable = true;
        tiltBtn.interactable = false;
        PlayerPrefs.SetInt("Controls", 2);
    }

    public void OnBtnBack()
    {
        Application.LoadLevel("MainMenu");
    }

    public void OnBtnNext()
    {
        Application.LoadLevel("LevelSelection");
    }
}
