using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Third-person camera that trails the target at a set distance and height with damped yaw and
/// height.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour
{

    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    public Transform target;
    public Transform oldtarget;
    int Switch;

    public Transform[] cameraSwitchView;
    public GameObject endview;
    public GameObject[] selectedPlayer;

    void Start()
    {
        Switch = 1;

        for(int i=0;i<selectedPlayer.Length; i++)
        {
            // The player index is read from the "BusNo" key; the root's first child must have at
            // least three children to serve as alternate views.
            if(i==PlayerPrefs.GetInt("BusNo"))
            {
                oldtarget = target = selectedPlayer[i].transform;
                cameraSwitchView[0] = target.transform.root.GetChild(0).GetChild(0);
                cameraSwitchView[1] = target.transform.root.GetChild(0).GetChild(1);
                cameraSwitchView[2] = target.transform.root.GetChild(0).GetChild(2);
            }
        }
    }

    /// <summary>
    /// Cycles views 1 to 3, then back to the car. With three views, Switch reaches 4 and falls back
    /// to oldtarget and resets.
    /// </summary>
    public void OnCameraSwitch()
    {
        if (Switch == 1)
        {
            target = cameraSwitchView[0];
        }
        if (Switch == 2)
        {
            target = cameraSwitchView[1];
        }
        if (Switch == 3)
        {
            target = cameraSwitchView[2];
        }
        if (Switch > cameraSwitchView.Length)
        {
            Switch = 0;
            target = oldtarget;
        }
        Switch++;
    }
    public void ChangeDiamention()
    {
        target = cameraSwitchView[0];
    }
    void LateUpdate()
    {
        // Early out if we don't have a target
        if (!target)
            return;

        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        // Height is damped on its own, so the camera lags on slopes instead of snapping.
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Puts the camera distance units behind the target along the damped yaw only, ignoring
        // pitch and roll.
        transform.position -= currentRotation * Vector3.forward * distance;
        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        // Always look at the target
        transform.LookAt(target);
    }
}
