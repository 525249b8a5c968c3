/*
 * Holds five game-state flags in static fields and exposes them through static properties. It also
 * keeps one persistent instance across scene loads: the first instance to run Awake is kept with
 * DontDestroyOnLoad, and any later copy destroys its own object. Because the flags are static, all
 * code shares them and they keep their values through scene reloads. Nothing in this class resets
 * them.
 */
using UnityEngine;

public class GameFlagsManager : MonoBehaviour {

    public static GameFlagsManager Instance;
    static bool isGameOvered;
    static bool isGameFailed;
    static bool isGameSucceed;
    static bool isGamePaused;
    static bool isGameStarted;
  
	// Use this for initialization
	void Awake () {
        // A later copy, such as one from reloading a scene that contains this object, finds
        // Instance already set and removes itself.
        if (Instance)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
	}
	
	void Start () {
	
	}
    void Update()
    {

    }
    
    public static bool IsGameOvered
    {
        get
        {
            return isGameOvered;
        }
        set
        {
            isGameOvered = value;
        }
    }

    public static bool IsGameSucceed
    {
        get
        {
            return isGameSucceed;
        }
        set
        {
            isGameSucceed = value;
        }
    }

    public static bool IsGameFailed
    {
        get
        {
            return isGameFailed;
        }
        set
        {
            isGameFailed = value;
        }
    }

    public static bool IsGamePaused
    {
        get
        {
            return isGamePaused;
        }
        set
        {
            isGamePaused = value;
        }
    }

    public static bool IsGameStarted
    {
        get
        {
            return isGameStarted;
        }
        set
        {
            isGameStarted = value;
        }
    }
}
