using UnityEngine;
using System.Collections;

public class UISplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// WaitForSeconds uses scaled time, so the 2-second wait never ends while Time.timeScale is
		// 0.
		StartCoroutine (NextScene (2f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator NextScene(float waitTime)
	{
		Debug.Log ("I am in this method");
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel ("UIMainMenu");
	}
}
