/*
 * Runs a fixed seven-stop pick-up and drop-off chain that does not depend on the level number,
 * moving on one stop each time ParkingController.NumberofParked reaches the next value while
 * parked is set. A chain of flags (started, secondPick, drop, dropped, parkedAtBusStation,
 * pickedagain, pickedforlasttime) lets each stop fire once and only after the one before it. Each
 * stop shows or hides student objects, adds to score and the counters, clears the front and back
 * park flags and points the blip at the next parking element. Score lives in PlayerPrefs under
 * "Score" and is reloaded every LateUpdate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class ObjectiveController3 : MonoBehaviour {
	
	public GameObject[] student;
	public GameObject[] droppedstudent;
	public GameObject minimap_parking_point;
	public GameObject[] parking;
	public Text scoreText;

	public AudioSource level_win_sound;
	public AudioSource bus_park_sound;
	
	GameObject bus;
	bool pickedagain;
	bool pickedforlasttime;
	bool started;
	bool drop;
	int levelNo;
	bool dropped;
	bool student_move;
	VehicleCamera camera;
	bool parkedAtBusStation;
	
	int totalObjectives;
	bool secondPick;
	int objectivesDone;
	
	
	
	int score;
	public Text numberOfPicks;
	public Text numberOfDrops;
	int noOfStudentsToBePick;
	int noOfStudentsPicked;
	int noOfStudentsToBeDrop;
	int noOfStudentsDropped;
	
	/// <summary>
	/// Stores "levelNumber" from the scene name before any Start runs; levelNo plays no part in
	/// this class's stop logic.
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

		noOfStudentsPicked = 0;
		noOfStudentsDropped = 0;

		parkedAtBusStation=false;
		secondPick=false;
		pickedagain=false;
		pickedforlasttime=false;
		
		// Targets are fixed at 8: picks arrive 2+2+4 and drops 4+2+2 across the seven stops.
		noOfStudentsToBePick = 8;
		noOfStudentsToBeDrop = 8;
		
		
		bus = GameObject.FindGameObjectWithTag ("Player");
		
		
		
		// The blip starts on parking[0] and each stop moves it on by one. So parking needs at
		// least seven elements, and student and droppedstudent need eight each.
		minimap_parking_point.GetComponent<Blip> ().Target = parking[0].transform;
		
		
		score = PlayerPrefs.GetInt("Score");
		scoreText.text = score+"";
		Debug.Log("scoreText.text : "+scoreText.text);
		
		Debug.Log ("stated");
	}
	
	
	
	/// <summary>
	/// Reloads score after every Update, which is why each stop saves to "Score" in the same frame.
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
		
		// Stop 1 picks up student 0 and 1: +100, picked 2/8. Clearing both park flags keeps
		// ParkingController from reporting parked again until they are set anew.
		if (ParkingController.parked && !started && !drop && ParkingController.NumberofParked == 1) {
			
			
			started = true;
			
			Debug.Log("first Picking");
			student [0].SetActive (false);
			student [1].SetActive (false);
			score += 100;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			
			noOfStudentsPicked+=2;
			parking[0].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			parking[1].SetActive(true);
			minimap_parking_point.GetComponent<Blip> ().Target = parking[1].transform;
			bus_park_sound.Play ();
			
		}
		
		
		// Stop 2 picks up student 2 and 3 (picked 4/8) and sets drop, which blocks stops 1 and 2
		// and opens stop 3.
		if (ParkingController.parked && !secondPick && !drop && ParkingController.NumberofParked == 2) {
			secondPick=true;
			Debug.Log("second Picking");
			student [2].SetActive (false);
			student [3].SetActive (false);
			score += 100;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			
			noOfStudentsPicked+=2;
			parking[1].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			parking[2].SetActive(true);
			minimap_parking_point.GetComponent<Blip> ().Target = parking[2].transform;
			drop = true;
			bus_park_sound.Play ();
			
		}
		
		// Stop 3 drops the four picked students by showing droppedstudent 0 to 3: +200, dropped
		// 4/8. The dropped flag gates stop 4.
		if (drop && ParkingController.parked && !dropped && ParkingController.NumberofParked==3) {
			
			Debug.Log("dropping");				
			
			dropped=true;
			drop = false;
			
			
			score += 200;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			
			noOfStudentsDropped+=4;
			droppedstudent[0].SetActive (true);
			droppedstudent[1].SetActive (true);
			droppedstudent[2].SetActive (true);
			droppedstudent[3].SetActive (true);
			parking[2].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			parking[3].SetActive(true);
			minimap_parking_point.GetComponent<Blip> ().Target = parking[3].transform;
			bus_park_sound.Play ();
			
			
		}
		
		Debug.Log("dropped : "+dropped);
		
		// Stop 4 shows droppedstudent 4 to 7 as a new group for +100 but changes neither counter.
		// Clearing dropped stops it from repeating, and parkedAtBusStation opens stop 5.
		if (dropped && ParkingController.parked && ParkingController.NumberofParked==4) {
			
			dropped=false;
			score += 100;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			droppedstudent[4].SetActive (true);
			droppedstudent[5].SetActive (true);
			droppedstudent[6].SetActive (true);
			droppedstudent[7].SetActive (true);
			parking[3].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			parking[4].SetActive(true);
			minimap_parking_point.GetComponent<Blip> ().Target = parking[4].transform;
			
			parkedAtBusStation=true;
			
			bus_park_sound.Play ();
			
			
		}

		// Stop 5 hides that same group as picked: +200, picked 2+2+4 = 8/8.
		if (parkedAtBusStation && ParkingController.parked && ParkingController.NumberofParked==5) {

			Debug.Log("againpicking");

			pickedagain=true;
			parkedAtBusStation=false;
			score += 200;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			
			noOfStudentsPicked+=4;
			droppedstudent[4].SetActive (false);
			droppedstudent[5].SetActive (false);
			droppedstudent[6].SetActive (false);
			droppedstudent[7].SetActive (false);
			parking[4].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			parking[5].SetActive(true);
			minimap_parking_point.GetComponent<Blip> ().Target = parking[5].transform;
			bus_park_sound.Play ();

			
		}

		// Stop 6 drops student 4 and 5 (dropped 6/8) and passes control to the last stop through
		// pickedforlasttime.
		if (pickedagain && ParkingController.parked && ParkingController.NumberofParked==6) {
			pickedagain=false;
			pickedforlasttime=true;
			score += 100;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			
			noOfStudentsDropped+=2;
			student[4].SetActive (true);
			student[5].SetActive (true);

			parking[5].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			parking[6].SetActive(true);
			minimap_parking_point.GetComponent<Blip> ().Target = parking[6].transform;
			
			bus_park_sound.Play ();
			

			
		}

		// This is the last stop, bringing the level's total to 100+100+200+100+200+100+100 = 900
		// points. No marker follows parking[6].
		if (pickedforlasttime && ParkingController.parked && ParkingController.NumberofParked==7) {
			pickedforlasttime=false;
			student[6].SetActive (true);
			noOfStudentsDropped+=2;
			student[7].SetActive (true);	
			score += 100;
			PlayerPrefs.SetInt("Score",score);
			scoreText.text = score+"";
			
			parking[6].SetActive (false);
			frontC_Controller.park = false;
			backC_Controller.park = false;
			
			StartCoroutine("levelCompleted");
			level_win_sound.Play();
			
			
			
		}
	
		
	}
	
	/// <summary>
	/// Freezes Timer and saves the score at once; GamePlayValues.islevelCompleted is set only one
	/// second later.
	/// </summary>
	IEnumerator levelCompleted() {
		Timer.freeze = true;
		scoreText.text = score+"";
		PlayerPrefs.SetInt("Score",score);
		yield return new WaitForSeconds (1f);
		GamePlayValues.islevelCompleted =true;
		
	}
}
