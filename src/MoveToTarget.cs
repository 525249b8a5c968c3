using UnityEngine;

public class MoveToTarget : MonoBehaviour {
    public Transform targetToMove;
    public float speed = 1.8f;
    int lvlNo;
    // Use this for initialization
    void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // Scaling by deltaTime makes speed units per second and keeps MoveTowards from
        // overshooting the target.
        float step = speed * Time.deltaTime;
        transform.LookAt(targetToMove.transform);
        transform.position = Vector3.MoveTowards(transform.position, targetToMove.position, step);
    }
}
