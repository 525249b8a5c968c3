using UnityEngine;

/// <summary>
/// One-use pickup: boosts the player kart, then hides itself.
/// </summary>
public class NitroBooster : MonoBehaviour
{
    public AudioClip nitroUp;
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PKart")
        {
            col.transform.GetComponent<VehicleControl>()._40percentOnNitroBooster();
            GetComponent<AudioSource>().PlayOneShot(nitroUp);
            // Disabling the object also stops its AudioSource, which can cut the pickup sound
            // short.
            this.gameObject.SetActive(false);
        }
    }
}
