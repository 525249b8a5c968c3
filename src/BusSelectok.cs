/*
 * Picks the bus material from the saved BusNo preference: 0 keeps the current material, 1 applies
 * b2 and 2 applies b3.
 */
using UnityEngine;

public class BusSelectok : MonoBehaviour {

    public Material b2, b3;
    int busNo;
	// Use this for initialization
	void Start () {
        // Read once in Start, so a later change to BusNo is seen only after the object is created
        // again.
        busNo = PlayerPrefs.GetInt("BusNo");
	}
	
	// Update is called once per frame
	void Update () {

        if (busNo == 0)
        {


        }
        else if (busNo == 1)
        {
            // The material is assigned again every frame while busNo stays 1 or 2.
            this.transform.GetComponent<MeshRenderer>().material = b2;
        }
        else if (busNo == 2)
        {
            this.transform.GetComponent<MeshRenderer>().material = b3;
        }

        
	}
}
