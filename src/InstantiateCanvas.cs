/*
 * Keeps this canvas alive across scene loads and, the first time the TrainingRoom level is
 * running, moves it under the object named CanvasGroup.
 */
using UnityEngine;

public class InstantiateCanvas : MonoBehaviour
{
    public Canvas canvas;
    public GameObject canvasGroup;
    private bool isCheck;
    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        canvas = GetComponent<Canvas>();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // isCheck makes the reparenting happen only once per object.
        if (Application.loadedLevelName == "TrainingRoom" && isCheck == false)
        {
            canvasGroup = GameObject.Find("CanvasGroup");
            gameObject.transform.parent = canvasGroup.transform;

            isCheck = true;
        }

    }
}
