/*
 * Shows exactly one of three bus objects each frame, picked by ItemSelectionScript.startCounter: 0
 * shows bus1, 1 shows bus2, 2 shows bus3, and each hides the other two.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public GameObject bus1;
	public GameObject bus2;
	public GameObject bus3;

	 public static int selectedbus;

	// Use this for initialization
	void Start () {
		selectedbus = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Any other startCounter value leaves all three buses as they were.
		if (ItemSelectionScript.startCounter == 0) {
			bus1.SetActive(true);
			bus2.SetActive(false);
			bus3.SetActive(false);
		} else if (ItemSelectionScript.startCounter == 1) {
			bus2.SetActive(true);
			bus1.SetActive(false);
			bus3.SetActive(false);
		}else if (ItemSelectionScript.startCounter == 2) {
			bus3.SetActive(true);
			bus2.SetActive(false);
			bus1.SetActive(false);
		}

	}
}
