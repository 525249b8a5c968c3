/*
 * Each frame the object turns toward target's position raised by y, then slides translateX units
 * along its own x axis, so it circles the target while facing it.
 */
using UnityEngine;

public class livemenuscript : MonoBehaviour {
    public float translateX;
    public float rotateX;
    public GameObject target;
    public float y;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(new Vector3(target.transform.position.x, target.transform.position.y + y, target.transform.position.z));
        transform.Translate(translateX, 0, 0);
    }
}
