/*
 * Spins the object about its vertical axis by rotationSpeed degrees each frame.
 */
using UnityEngine;

public class BusRotator : MonoBehaviour {
	public float rotationSpeed = 0.5f;

	void Start () {
		
	}

	void Update () {
		transform.Rotate (0, rotationSpeed, 0);
	}
}
