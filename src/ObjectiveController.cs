/*
 * Runs a level's pick-up and drop-off objectives as a chain of parking stages, driven by
 * ParkingController.parked and its NumberofParked count. The first park picks students up and
 * shows the second spot. The second drops them and shows the third, or ends level 2. The third
 * ends level 1. Each stage adds 100 to the score stored under "Score", and the minimap blip
 * follows whichever parking spot is active. Completion goes through a coroutine that sets
 * GamePlayValues.islevelCompleted, which UINController polls to show its results panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ObjectiveController : MonoBehaviour {
    public GameObject[] student;
    public GameObject[] droppedstudent;
    public GameObject parking1;
    public GameObject parking2;
    public GameObject parking3;
    public GameObject parking4;
    public GameObject minimap_parking_point;
    public AudioSource level_win_sound;
    public AudioSource bus_park_sound;
    public Text scoreText;
    public Text numberOfPicks;
    public Text numberOfDrops;
    GameObject bus;
    hoMove student0;
    hoMove student1;
    hoMove student2;
    hoMove student3;
    bool started;
    bool drop;
    int levelNo;
    bool dropped;
    bool student_move;
    VehicleCamera camera;
    bool parkedAtBusStation;
    int totalObjectives;
    int objectivesDone;
    int noOfStudentsToBePick;
    int noOfStudentsPicked;
    int noOfStudentsToBeDrop;
    int noOfStudentsDropped;
    /// <summary>
    /// Static and reloaded from PlayerPrefs in Start and in every LateUpdate, so the stored "Score"
    /// value is the one that counts.
    /// </summary>
    static int score;
	// Use this for initialization
	void Awake () {
		// Maps scene names Level1 to Level5 to 1 to 5 and stores the result under "levelNumber".
		// For any other name, the final read keeps whatever was stored earlier, or 0 if nothing
		// was.
		string currentLevel= Application.loadedLevelName;
		Debug.Log ("level name "+currentLevel);
		if (currentLevel == "Level1") {
			PlayerPrefs.SetInt ("levelNumber", 1);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level2") {
			PlayerPrefs.SetInt ("levelNumber", 2);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level3") {
			PlayerPrefs.SetInt ("levelNumber", 3);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level4") {
			PlayerPrefs.SetInt ("levelNumber", 4);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level5") {
			PlayerPrefs.SetInt ("levelNumber", 5);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		Debug.Log ("levelNo" + levelNo);
		 levelNo = PlayerPrefs.GetInt ("levelNumber");
    }


	void Start () {
		score = PlayerPrefs.GetInt ("Score");
		// Repeats the Awake mapping, then resets the stage flags and hides the later parking spots
		// and dropped students.
		string currentLevel= Application.loadedLevelName;
		Debug.Log ("level name "+currentLevel);
		if (currentLevel == "Level1") {
			PlayerPrefs.SetInt ("levelNumber", 1);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level2") {
			PlayerPrefs.SetInt ("levelNumber", 2);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level3") {
			PlayerPrefs.SetInt ("levelNumber", 3);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level4") {
			PlayerPrefs.SetInt ("levelNumber", 4);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		if (currentLevel == "Level5") {
			PlayerPrefs.SetInt ("levelNumber", 5);
			levelNo = PlayerPrefs.GetInt ("levelNumber");
		}
		Debug.Log ("levelNo" + levelNo);
		 levelNo = PlayerPrefs.GetInt ("levelNumber");
        drop = false;
        dropped = false;
        noOfStudentsPicked = 0;
        student_move = false;
        parking2.SetActive(false);
        parking3.SetActive(false);
        parkedAtBusStation = false;
        // droppedstudent needs at least two entries; they stay hidden until the drop stage shows
        // them.
        droppedstudent[0].SetActive(false);
        droppedstudent[1].SetActive(false);
        // Only levels 1 and 2 set targets. For other levels the counts stay 0 and the pick and
        // drop branches below do no more than set started and log.
        if (levelNo == 1) {
            noOfStudentsToBePick = 2;
            noOfStudentsToBeDrop = 2;
        }
        if (levelNo == 2)
        {
			noOfStudentsToBePick = 2;
			noOfStudentsToBeDrop = 2;
        }
        bus = GameObject.FindGameObjectWithTag("Player");
        // The blip starts on the first parking spot, and each stage retargets it to the next spot
        // it activates.
        minimap_parking_point.GetComponent<Blip>().Target = parking1.transform;

		scoreText.text = score+ string.Empty;
    }
	/// <summary>
	/// Runs after every Update, so it also picks up bonuses that other scripts write to "Score",
	/// such as UINController's star bonus.
	/// </summary>
	void LateUpdate () {
	  score = PlayerPrefs.GetInt ("Score");
		Debug.Log ("Score "+score);
		scoreText.text = score.ToString();
	}
	// Update is called once per frame
	void Update () {
        // Shows the counts each frame, for example "Picked 2/2" after the pick stage.
        numberOfPicks.text = "Picked " + noOfStudentsPicked + "/" + noOfStudentsToBePick;
        numberOfDrops.text = "Dropped " + noOfStudentsDropped + "/" + noOfStudentsToBeDrop;
        // Stage one fires on the first counted park. started keeps it to a single pass, and !drop
        // keeps it out of the drop stage.
        if (ParkingController.parked && !started && !drop && ParkingController.NumberofParked == 1)
        {
            started = true;
            Debug.Log("Picking");
            if (levelNo == 1 || levelNo==2)
            {
				// Worked scores from a start of 0: pick gives 100 and drop gives 200. Level 1's
				// final park then gives 300, while level 2 ends at 200.
				score += 100;
				PlayerPrefs.SetInt ("Score",score);
				scoreText.text = score + string.Empty;
                noOfStudentsPicked += 2;
                student[0].SetActive(false);
                student[1].SetActive(false);
                parking1.SetActive(false);
                frontC_Controller.park = false;
                backC_Controller.park = false;
                parking2.SetActive(true);
                minimap_parking_point.GetComponent<Blip>().Target = parking2.transform;
                // Opens stage two, which needs NumberofParked to reach 2.
                drop = true;
                bus_park_sound.Play();
            }
        }
        // dropped ends this stage after one pass and also gates stage three.
        if (drop && ParkingController.parked && !dropped && ParkingController.NumberofParked == 2)
        {
            Debug.Log("dropping");
            // In level 1 the drop is not the end: parking3 becomes the last target.
            if (levelNo == 1)
            {
                dropped = true;
                drop = false;

                noOfStudentsDropped += 2;
                parking2.SetActive(false);
                frontC_Controller.park = false;
                backC_Controller.park = false;
                parking3.SetActive(true);
                droppedstudent[0].SetActive(true);
                droppedstudent[1].SetActive(true);

				score += 100;
				PlayerPrefs.SetInt ("Score",score);
				scoreText.text = score + string.Empty;
				minimap_parking_point.GetComponent<Blip>().Target = parking3.transform;
                bus_park_sound.Play();
            }
            // In level 2 the drop ends the level. The dropped students are parented to this object
            // and the completion coroutine starts.
            if (levelNo == 2)
            {
                noOfStudentsDropped += 2;
				score += 100;
				PlayerPrefs.SetInt ("Score",score);
				scoreText.text = score + string.Empty;
                parking2.SetActive(false);
                frontC_Controller.park = false;
                backC_Controller.park = false;
                parking3.SetActive(true);
                droppedstudent[0].SetActive(true);
                droppedstudent[0].transform.parent = this.gameObject.transform;
                droppedstudent[1].SetActive(true);
                droppedstudent[1].transform.parent = this.gameObject.transform;
				dropped=true;
				drop=false;
				StartCoroutine("levelCompleted");
                minimap_parking_point.GetComponent<Blip>().Target = parking3.transform;
                level_win_sound.Play();
            }
        }
        //dropping part completed
        if (dropped && ParkingController.parked && ParkingController.NumberofParked == 3)
        {
            score += 100;
			PlayerPrefs.SetInt ("Score",score);
			scoreText.text = score + string.Empty;
			
            parking3.SetActive(false);
            frontC_Controller.park = false;
            backC_Controller.park = false;
            parkedAtBusStation = true;
			StartCoroutine("levelCompleted");
            level_win_sound.Play();
        }
    }

	/// <summary>
	/// Freezes the Timer and saves the score, then waits one second of scaled time before raising
	/// islevelCompleted. UINController's panel therefore appears a second after the win.
	/// </summary>
	IEnumerator levelCompleted()
	{
		Timer.freeze= true;
		scoreText.text = score + string.Empty;
		PlayerPrefs.SetInt ("Score",score);
		yield return new WaitForSeconds (1);
		GamePlayValues.islevelCompleted = true;
	}
}
