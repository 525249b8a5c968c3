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
            // Played from a temporary source, since disabling this object stops its own.
            AudioSource.PlayClipAtPoint(nitroUp, transform.position);
            this.gameObject.SetActive(false);
        }
    }
}
