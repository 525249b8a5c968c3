using UnityEngine;

public class accelerometerController : MonoBehaviour
{


    // Use this for initialization
    void Start() { }

    // Update is called once per frame
    void Update()
    {
        // Only the x component survives, so steering follows device tilt scaled by 1.5; the z term
        // never reaches the result.
        VehicleControl.steerAmount = (new Vector2(Input.acceleration.x, -Input.acceleration.z) * 1.5f).x;
    }
}
