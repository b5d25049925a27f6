// Stand-in for the waypoint path mover (not the asset): the car goes forward at speed until paused,
// and sets off again when resumed.
using UnityEngine;

public class hoMove : MonoBehaviour {
	public float speed = 5f;
	bool paused;

	void Update () {
		if (!paused)
			transform.position += transform.rotation * Vector3.forward * speed * Time.deltaTime;
	}

	public void Pause () {
		paused = true;
	}

	public void Resume () {
		paused = false;
	}
}
