using UnityEngine;

public class Fireworks : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Enables the first child of the main camera when the player kart passes this trigger.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PKart")
        {
            GameObject.FindWithTag("MainCamera").transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
