/*
 * Decides each frame whether the selected bus is stopped in a parking spot and publishes the
 * result through the static parked flag and NumberofParked counter that the objective controllers
 * read. Both front and back park flags must be set and the speed must be under 0.1. The counter
 * grows by one on every LateUpdate that qualifies, and Start resets both statics when the scene
 * loads.
 */
using UnityEngine;
using System.Collections;

public class ParkingController : MonoBehaviour {
	
	public static bool parked;
	public static int NumberofParked;
	GameObject bus;
	public GameObject wrongDirection;
	public AudioSource wrongDirectionSound;
	// Use this for initialization

	void Start () {

		parked = false;
		NumberofParked = 0;
	}
	
	void LateUpdate () {

		// Start counter values 0 to 2 pick the bus object by name; for any other value bus keeps
		// its previous reference.
		if (ItemSelectionScript.startCounter == 0) {
						bus = GameObject.Find ("Bus1");
				}
		if (ItemSelectionScript.startCounter == 1) {
						bus = GameObject.Find ("school_bus_2");
				}
		if (ItemSelectionScript.startCounter == 2) {
						bus = GameObject.Find ("School Bus New");
				}
		Debug.Log ("Parking Bus Name : " + bus.name);

		if (frontC_Controller.park == true && backC_Controller.park == true) {
						if (bus.rigidbody.velocity.magnitude < 0.1f && WrongDirection.wrongDirection) {
								Debug.Log ("You are parking in wrong direction");
								// The activeSelf check stops the sound and the one-second hide
								// coroutine from restarting while the warning is shown.
								if (!wrongDirection.activeSelf) {
									wrongDirection.SetActive (true);
									wrongDirectionSound.Play ();
									StartCoroutine (WrongDirectionParkingText ());
								}
						}
				}
		if (frontC_Controller.park == true && backC_Controller.park == true
		    && bus.rigidbody.velocity.magnitude < 0.1f && frontDirection.rightDirection) {
							Debug.Log ("Parked");
							parked = true;
							NumberofParked++;
						} else {
							parked = false;
						}
	
	}

	IEnumerator WrongDirectionParkingText() {

		yield return new WaitForSeconds(1f);
		wrongDirection.SetActive (false);
	}

	
}
