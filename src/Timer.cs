/*
 * Runs a per-level countdown clock. Start picks the starting minutes and seconds from the
 * levelNumber stored in PlayerPrefs and schedules Time once a second after a one-second delay;
 * Time counts down the static fields unless freeze is set and writes them to timeText as mm:ss.
 * LateUpdate watches for 0:00, plays the fail sound once, and a coroutine marks the level failed a
 * second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	
    public static int seconds;
    public static int minutes;
    public static bool freeze;
  
    public Text timeText;
    private int levelNo;
    private bool updated;

    public AudioSource level_fail_sound;
    
    void Start()
    {
        freeze = false;
        updated = false;
        InvokeRepeating("Time",1,1);
        levelNo = PlayerPrefs.GetInt("levelNumber");
        
		

        // Levels outside 1–5 keep whatever values the static fields already hold.
        if (levelNo == 1)
        {
            minutes = 1;
            seconds = 30;
            Debug.Log("levelNo : " + levelNo);
        }

        if (levelNo == 2)
        {
            minutes = 1;
            seconds = 30;
            Debug.Log("levelNo : " + levelNo);
        }

        if (levelNo == 3)
        {
            minutes = 2;
            seconds = 0;
            Debug.Log("levelNo : " + levelNo);
        }

        if (levelNo == 4)
        {
            minutes = 2;
            seconds = 10;
            Debug.Log("levelNo : " + levelNo);
        }

        if (levelNo == 5)
        {
            minutes = 4;
            seconds = 30;
            Debug.Log("levelNo : " + levelNo);
        }
        updated = true;
   
    }

    void LateUpdate()
    {

        // updated holds the check off until Start has set the time and is cleared after firing, so
        // the sound plays only once.
        if (updated && seconds == 0 & minutes == 0)
        {
            level_fail_sound.Play();
            StartCoroutine("waitforSound");
            updated = false;
        }

        


    }


    IEnumerator waitforSound()
    {
        yield return new WaitForSeconds(1f);
        GamePlayValues.isLevelFailed = true;
    }

	void Time()
	{
		if(!freeze) {
			// Borrows a minute when seconds run out, e.g. 1:00 becomes 0:59.
			if(seconds.Equals(00) && minutes >= 1){
				seconds = 59;
				minutes --;
			}
			else if( minutes >= 00 && seconds > 0)
			{
				seconds--;
			}
			
			if(seconds < 10 && minutes < 10)
			{
				timeText.text ="0" + minutes.ToString() + ":0" + seconds.ToString();
			}
			else if (seconds>= 10 && minutes < 10)
			{
				timeText.text = "0" + minutes.ToString() + ":"+seconds.ToString();
			}
            else if (seconds >= 10 && minutes > 10)
            {
                timeText.text = minutes.ToString() + ":" + seconds.ToString();
            }
            
        }
    }
}
