/*
 * Runs the pick-up and drop-off stops for levels 3 and 4, moving on one stop each time
 * ParkingController reports a new completed park. Each Update compares
 * ParkingController.NumberofParked with the step number. The started, secondPick, drop and dropped
 * flags make each step fire once and in order. A step shows or hides student objects, adds to
 * score, updates the counters, clears the front and back park flags, and moves the active parking
 * marker and the minimap blip to the next stop. Score lives in PlayerPrefs under "Score" and is
 * reloaded every LateUpdate, so every change must be saved in the same frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class ObjectiveController2 : MonoBehaviour {

	public GameObject[] student;
	public GameObject[] droppedstudent;
	bool started;
	bool drop;
	bool dropped;
	int levelNo;
	public GameObject parking1;
	public GameObject parking2;
	public GameObject parking3;
	public GameObject parking4;

	public GameObject minimap_parking_point;
	GameObject bus;
	bool student_move;
	VehicleCamera camera;

	public Text scoreText;

	bool parkedAtBusStation;

	int totalObjectives;
	bool secondPick;
	int objectivesDone;
	
	
	bool dropstart;

	static int score;
	public Text numberOfPicks;
	public Text numberOfDrops;
	int noOfStudentsToBePick;
	int noOfStudentsPicked;
	int noOfStudentsToBeDrop;
	int noOfStudentsDropped;

	public AudioSource level_win_sound;
	public AudioSource bus_park_sound;


	/// <summary>
	/// Maps the scene names Level1 to Level5 onto "levelNumber" 1 to 5. Awake runs before any
	/// Start, so components that read that key in Start get this scene's value. Any other scene
	/// name keeps the value already stored.
	/// </summary>
	private void Awake(){

		string levelname = Application.loadedLevelName;
		Debug.Log("level name "+levelname);

		if(levelname == "Level1") {
			PlayerPrefs.SetInt("levelNumber",1);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level2") {
			PlayerPrefs.SetInt("levelNumber",2);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level3") {
			PlayerPrefs.SetInt("levelNumber",3);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level4") {
			PlayerPrefs.SetInt("levelNumber",4);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level5") {
			PlayerPrefs.SetInt("levelNumber",5);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		Debug.Log("levelNo"+levelNo);

		
		levelNo = PlayerPrefs.GetInt ("levelNumber");

	}
	void Start () {

		string levelname = Application.loadedLevelName;
		Debug.Log("level name "+levelname);

		if(levelname == "Level1") {
			PlayerPrefs.SetInt("levelNumber",1);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level2") {
			PlayerPrefs.SetInt("levelNumber",2);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level3") {
			PlayerPrefs.SetInt("levelNumber",3);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level4") {
			PlayerPrefs.SetInt("levelNumber",4);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if(levelname == "Level5") {
			PlayerPrefs.SetInt("levelNumber",5);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}

	

		drop = false;
		dropped = false;
		levelNo = PlayerPrefs.GetInt ("levelNumber");
		student_move = false;
		parking2.SetActive(false);
		parking3.SetActive(false);
		parkedAtBusStation = false;
		secondPick=false;
		noOfStudentsPicked = 0;
		noOfStudentsDropped = 0;
		
		// Only levels 3 and 4 set targets. Level 3 hides the droppedstudent group until its drop
		// stop, while level 4 starts with them visible for its first pick-up. For other levels the
		// texts read 0/0 and no stop touches students, score or markers.
		if (levelNo == 3) {

			noOfStudentsToBePick = 4;
			noOfStudentsToBeDrop = 4;
			droppedstudent[0].SetActive (false);
			droppedstudent[1].SetActive (false);
			droppedstudent[2].SetActive (false);
			droppedstudent[3].SetActive (false);

		}
		if (levelNo == 4) {
			
			noOfStudentsToBePick = 4;
			noOfStudentsToBeDrop = 4;
		}

		bus = GameObject.FindGameObjectWithTag ("Player");

		minimap_parking_point.GetComponent<Blip> ().Target = parking1.transform;
		
		
		
		score = PlayerPrefs.GetInt("Score");
		scoreText.text = score+"";
	}

	/// <summary>
	/// Reloads score after every Update, so a change not saved under "Score" in the same frame is
	/// lost.
	/// </summary>
	void LateUpdate()
	{
		score = PlayerPrefs.GetInt("Score");
		Debug.Log ("Score "+score);
		scoreText.text=score.ToString ();
	}

	
	void Update()
	{
	
		
		numberOfPicks.text = "Picked "+noOfStudentsPicked+"/"+noOfStudentsToBePick;
		numberOfDrops.text = "Dropped "+noOfStudentsDropped+"/"+noOfStudentsToBeDrop;
		
		
		// NumberofParked rises by one per qualifying frame in ParkingController, so step k waits
		// for count k. Clearing frontC_Controller.park and backC_Controller.park in each step
		// keeps ParkingController's check false until they are set again.
		if (ParkingController.parked && !started && !drop && ParkingController.NumberofParked == 1) {
			
			
			started = true;
			
			Debug.Log("first Picking");
			if(levelNo == 3){
				student [0].SetActive (false);
				student [1].SetActive (false);
				score += 100;
				PlayerPrefs.SetInt("Score",score);
				scoreText.text = score+"";
				
				noOfStudentsPicked+=2;
				parking1.SetActive (false);
				frontC_Controller.park = false;
				backC_Controller.park = false;
				parking2.SetActive(true);
				minimap_parking_point.GetComponent<Blip> ().Target = parking2.transform;
				bus_park_sound.Play ();
			}
			// Level 4 begins by picking up all four droppedstudent objects at once: +200, picked
			// 4/4.
			if(levelNo == 4){

				droppedstudent[0].SetActive (false);
				droppedstudent[1].SetActive (false);
				droppedstudent[2].SetActive (false);
				droppedstudent[3].SetActive (false);
				score += 200;
				PlayerPrefs.SetInt("Score",score);
				scoreText.text = score+"";
				

				noOfStudentsPicked+=4;
				parking1.SetActive (false);
				frontC_Controller.park = false;
				backC_Controller.park = false;
				parking2.SetActive(true);
				minimap_parking_point.GetComponent<Blip> ().Target = parking2.transform;
				bus_park_sound.Play ();
			}
			
			
		}
		
		
		// Setting drop blocks steps 1 and 2 and opens step 3. Level 3 reaches picked 4/4 here;
		// level 4 shows student 0 and 1 as its first drop, dropped 2/4.
		if (ParkingController.parked && !secondPick && !drop && ParkingController.NumberofParked == 2) {
			secondPick=true;
			Debug.Log("second Picking");
			if(levelNo == 3){
				student [2].SetActive (false);
				student [3].SetActive (false);
				score += 100;
				PlayerPrefs.SetInt("Score",score);
				scoreText.text = score+"";
				
				noOfStudentsPicked+=2;
				parking2.SetActive (false);
				frontC_Controller.park = false;
				backC_Controller.park = false;
				parking3.SetActive(true);
				minimap_parking_point.GetComponent<Blip> ().Target = parking3.transform;
				drop = true;
				bus_park_sound.Play ();
				
			}
			if(levelNo == 4){
				
				student [0].SetActive (true);
				student [1].SetActive (true);
				score += 100;
				PlayerPrefs.SetInt("Score",score);
				scoreText.text = score+"";
				
				noOfStudentsDropped+=2;
				parking2.SetActive (false);
				frontC_Controller.park = false;
				backC_Controller.park = false;
				parking3.SetActive(true);
				minimap_parking_point.GetComponent<Blip> ().Target = parking3.transform;
				drop = true;
				
				bus_park_sound.Play ();
				
			}
			
		}
		
		// Level 3 drops all four at once (+200, dropped 4/4) and leads on to parking4. Level 4
		// drops the last two and finishes here with 200+100+100 = 400 points.
		if (drop && ParkingController.parked && !dropped && ParkingController.NumberofParked==3) {
			
			Debug.Log("dropping");
			if(levelNo == 3){
				parking3.SetActive (false);
				frontC_Controller.park = false;
				backC_Controller.park = false;
				parking4.SetActive(true);
				score += 200;
				PlayerPrefs.SetInt("Score",score);
				scoreText.text = score+"";
				
				noOfStudentsDropped+=4;
				droppedstudent[0].SetActive (true);
				droppedstudent[1].SetActive (true);
				droppedstudent[2].SetActive (true);
				droppedstudent[3].SetActive (true);
				minimap_parking_point.GetComponent<Blip> ().Target = parking4.transform;
				dropped = true;
				drop = false;
				
				bus_park_sound.Play ();
			}
			if(levelNo == 4){
				score += 100;
				PlayerPrefs.SetInt("Score",score);
				scoreText.text = score+"";
				parking3.SetActive (false);
				frontC_Controller.park = false;
				backC_Controller.park = false;
				parking4.SetActive(true);
				noOfStudentsDropped+=2;
				student [2].SetActive (true);
				student [3].SetActive (true);
				
				StartCoroutine("levelCompleted");
				level_win_sound.Play();
				dropped = true;
				drop = false;
			}

			
		}
		
		// Step 4 finishes level 3 with 100+100+200+100 = 500 points. The score is not saved in
		// this block, but StartCoroutine runs levelCompleted up to its first yield at once. That
		// saves the score before the LateUpdate reload in the same frame.
		if (dropped && ParkingController.parked && ParkingController.NumberofParked == 4) {
			
			
			parking4.SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			
			parkedAtBusStation=true;
			score += 100;
			scoreText.text = score+"";
			StartCoroutine("levelCompleted");
			level_win_sound.Play();
			
		}
		
	}
	
	IEnumerator levelCompleted() {
		Timer.freeze = true;
		scoreText.text = score+"";
		PlayerPrefs.SetInt("Score",score);
		yield return new WaitForSeconds (1f);
		GamePlayValues.islevelCompleted =true;
		
	}
}
