using UnityEngine;

/// <summary>
/// On-screen steering wheel: while the pointer holds it, the sideways drag from where it was
/// pressed turns the wheel within maxAngle and sets VehicleControl.steerAmount; let go, both
/// return to straight.
/// </summary>
public class SteeringWheelCanvas : MonoBehaviour {

    public Transform wheel;
    public float maxAngle = 90;
    public float degreesPerPixel = 0.5f;
    bool held;
    float startX;
    float wheelAngle;

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0))
        {
            if (!held)
            {
                held = true;
                startX = Input.mousePosition.x;
            }
            wheelAngle = Mathf.Clamp((Input.mousePosition.x - startX) * degreesPerPixel, -maxAngle, maxAngle);
        }
        else
        {
            held = false;
            wheelAngle = 0;
        }
        // Dragging right turns the wheel clockwise, a negative angle around the screen's z axis.
        wheel.eulerAngles = new Vector3(0, 0, -wheelAngle);
        VehicleControl.steerAmount = wheelAngle / maxAngle;
	}
}
