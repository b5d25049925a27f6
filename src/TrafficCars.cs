using UnityEngine;

/// <summary>
/// Pauses this car's hoMove path while the Player is inside its trigger and resumes it when the
/// Player leaves.
/// </summary>
public class TrafficCars : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			Debug.Log("Player Found, stop here");
			gameObject.GetComponent<hoMove> ().Pause();
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == 	"Player") {
			Debug.Log("Player gone, start moving");
			gameObject.GetComponent<hoMove> ().Resume();
		}
	}
}
