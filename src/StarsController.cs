/*
 * Turns Timer's minutes and seconds into a star rating, using per-level thresholds chosen in Start
 * from the "levelNumber" key. Update rechecks every frame, setting the static starsAwarded, the
 * threshold text and the star-off images. The images are only ever switched on, so once a star is
 * lost it stays lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsController : MonoBehaviour {



	int threeStarMins;
	int threeStarSeconds;
	int twoStarMins;
	int twoStarSeconds;
	int levelNo;

	public static int starsAwarded=0;
	
	public Text starsText;

	public GameObject staroff1;
	public GameObject staroff2;
	public GameObject staroff3;
	
	void Start()
	{
		staroff1.SetActive (false);
		staroff2.SetActive (false);
		staroff3.SetActive (false);
		starsAwarded = 0;
		levelNo = PlayerPrefs.GetInt ("levelNumber");
		if (levelNo == 1) {
			
			threeStarMins = 0;
			threeStarSeconds = 30;
			twoStarMins = 0;
			twoStarSeconds = 20;
			Debug.Log ("levelNo : "+levelNo);
		}
		if (levelNo == 2) {
			
			threeStarMins = 0;
			threeStarSeconds = 30;
			twoStarMins = 0;
			twoStarSeconds = 20;
			Debug.Log ("levelNo : "+levelNo);
		}

		if (levelNo == 3) {
			
			threeStarMins = 0;
			threeStarSeconds = 30;
			twoStarMins = 0;
			twoStarSeconds = 15;
			Debug.Log ("levelNo : "+levelNo);
		}

		if (levelNo == 4) {

			threeStarMins = 0;
			threeStarSeconds = 30;
			twoStarMins = 0;
			twoStarSeconds = 10;
			Debug.Log ("levelNo : "+levelNo);
		}

		if (levelNo == 5) {
			
			threeStarMins = 0;
			threeStarSeconds = 55;
			twoStarMins = 0;
			twoStarSeconds = 20;
			Debug.Log ("levelNo : "+levelNo);
		}
	}
	
	void Update () {

		// Example for level 3 (thresholds 30 and 15): 0:40 gives 3 stars and "00:30", 0:20 gives 2
		// stars and "00:15", and 0:10 gives 1 star. For an unlisted level all thresholds stay 0,
		// so any non-negative time gives 3 stars.
		if (Timer.minutes > threeStarMins) {
			starsAwarded = 3;
			starsText.text = "0"+threeStarMins+":"+threeStarSeconds;
					} 
		else if (Timer.minutes == threeStarMins &&Timer.seconds>=threeStarSeconds) {
						starsAwarded = 3;
						starsText.text = "0"+threeStarMins+":"+threeStarSeconds;
				} 
		else if (Timer.seconds >= twoStarSeconds) {
						starsAwarded = 2;
						staroff3.SetActive(true);
						starsText.text = "0"+twoStarMins+":"+twoStarSeconds;
						starsText.color=Color.yellow;
				} 
		else if (Timer.seconds <= twoStarSeconds) {

			starsText.text = "00:00";
			staroff3.SetActive(true);
			staroff2.SetActive(true);
			starsText.color=Color.red;
				
				starsAwarded = 1;
				}
	}
}
