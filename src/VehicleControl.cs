using UnityEngine;

/// <summary>
/// Drives the player kart forward while the driving controls are up, turning it by steerAmount,
/// which the tilt or steering wheel control sets.
/// </summary>
public class VehicleControl : MonoBehaviour {

    public static float steerAmount;
    // Units per second.
    public float speed = 24;
    // Degrees per second at a steerAmount of 1.
    public float turnSpeed = 60;

	// Update is called once per frame
	void Update () {
        if (GamePlayUIController.Instance.kartControls.activeSelf)
        {
            transform.Rotate(0, steerAmount * turnSpeed * Time.deltaTime, 0);
            transform.Translate(0, 0, speed * Time.deltaTime);
        }
	}

    /// <summary>
    /// Raises the speed by 40 percent; each pickup adds 40 percent of the speed it finds.
    /// </summary>
    public void _40percentOnNitroBooster()
    {
        speed = speed * 1.4f;
    }
}
