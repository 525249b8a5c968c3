using UnityEngine;

public class CheckPointsCount : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each checkpoint counts once per visit by the player kart and hides its mesh as a visual cue.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PKart")
        {
            GamePlayUIController.checkPoints += 1;
            this.transform.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
