using UnityEngine;

public class frontC_Controller : MonoBehaviour
{
    /// <summary>
    /// Static flag that is true while the Player is inside the front trigger. Start clears it when
    /// the scene loads.
    /// </summary>
    public static bool park;
   
	// Use this for initialization
	void Start () {
        park = false;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col) {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log("Parked front");
            park = true;
        }
	}
	void OnTriggerExit (Collider col) {
        if (col.gameObject.tag == "Player")
        {
           park = false;
        }
	}
}
