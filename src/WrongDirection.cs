using UnityEngine;

public class WrongDirection : MonoBehaviour
{
    /// <summary>
    /// True while the Player is inside this trigger. Being static, one value is shared by every
    /// instance.
    /// </summary>
    public static bool wrongDirection;

	// Use this for initialization
	void Start () {
        wrongDirection = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			Debug.Log("Parked wrong direction");
			wrongDirection = true;
		}
	}

	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Player") {
			wrongDirection = false;
		}
	}
}
