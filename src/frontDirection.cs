/*
 * Trigger zone that sets the static rightDirection while an object tagged Player is inside and
 * clears it on exit; Start resets it to false.
 */
using UnityEngine;

public class frontDirection : MonoBehaviour
{
    public static bool rightDirection;

	// Use this for initialization
	void Start () {
        rightDirection = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("Parked front direction");
            rightDirection = true;
        }
	}
	void OnTriggerExit (Collider col) {
        if (col.gameObject.tag == "Player")
        {
           rightDirection = false;
        }
	}
}
