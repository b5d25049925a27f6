/*
 * Swings the two bus doors open in opposite directions about their local Y axes, one degree per
 * frame, once ParkingController reports the bus as parked.
 */
using UnityEngine;

public class BusDoorController : MonoBehaviour {
	public GameObject rightDoor;
	public GameObject leftDoor;

	float leftrotationOffSet =0.1f;
	float rightrotationOffSet= 0.1f;
	void Start () {
	
	}

	 void Update () {
		if (ParkingController.parked == true) {
			if (leftrotationOffSet < 100) {
				// Post-increment applies the old value, so the angles run 0.1, 1.1, … 99.1; the
				// offset then reaches 100.1 and the door stays put.
				leftDoor.transform.localRotation = Quaternion.Euler (0f, leftrotationOffSet++, 0f);
			}
			if (rightrotationOffSet > -100) {
				rightDoor.transform.localRotation = Quaternion.Euler (0f, rightrotationOffSet--, 0f);
			}
		}
	}
}
