/*
 * Runs one timed mission level. Start reads the "level" preference, resets the static progress
 * counters, shows the matching mission object and instruction text, sets the countdown and, after
 * five seconds, shows the tap prompt. Update stays idle until then, starts the countdown on the
 * first press, redraws the timer, and ends the round in failure when time runs out or
 * BoaderLine.fall is set. It ends the round in success when the static checkPoint and
 * TriggerAndpick.pickcounter reach the pair the level requires, and records progress through
 * setPlayerprefValue. The static is_game_over flag is also read by GameOver, which only reacts to
 * touches while it is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour {
    /// <summary>
    /// Seconds left on the countdown; the 90 here only stays for a level outside 0 to 9, since
    /// every level branch in Start replaces it.
    /// </summary>
    public float completionTime=90;
    
    public GameObject taskComp,taskFail;
	public GameObject[] missions;
    public GUIText timer;
    /// <summary>
    /// Static loop counter shared by every loop in Start and Update, so after a loop it holds
    /// missions.Length or Inst.Length.
    /// </summary>
    [NonSerialized]
    public static int i = 0;
    
    /// <summary>
    /// Level index from PlayerPrefs; Start and Update both branch on it, so their two chains must
    /// stay in step.
    /// </summary>
    int mission_Status;
    /// <summary>
    /// While true, Update returns at once, so no tap, countdown, failure or completion check
    /// happens during the instruction display.
    /// </summary>
    public bool instrution = true;
       
    /// <summary>
    /// Set true by either ending; it freezes the countdown and gates GameOver's touch handling, and
    /// Start clears it because a static keeps its value across scene loads.
    /// </summary>
    [NonSerialized]
    public static bool is_game_over;
    public GUIText[] Inst;
     public GUITexture tap;
    /// <summary>
    /// Becomes true on the first press after the instructions and is cleared at either ending; the
    /// countdown only runs while it is true.
    /// </summary>
    [NonSerialized]
    public static bool ScrnTap;
    
    public GameObject HUD,text;
    public GUITexture pauseTexture;
    
    public GameObject bg_Music;
    public GameObject bus_sound;
	public GameObject busObj;
	public GameObject waitObj;
    // Use this for initialization
    [NonSerialized]
    public static int checkPoint = 7;
    /// <summary>
    /// Runs as a coroutine: it pauses at the five second wait and Unity resumes it later, while
    /// Update keeps running each frame but returns early because instrution is still true.
    /// </summary>
    public virtual IEnumerator Start() {
        GameManager.is_game_over = false;
		GameManager.ScrnTap = false;
        AudioListener.volume = 1;
    	// GetInt returns 0 for a key never written, so music and bus sound are on by default and a
    	// stored 1 turns them off.
    	if (PlayerPrefs.GetInt("MusicON") == 0) {
            bg_Music.SetActive(true);
        } else {
            bg_Music.SetActive(false);
        }
    	if (PlayerPrefs.GetInt("Sound") == 0) {			
    		
    		bus_sound.SetActive(true);
    	} else if (PlayerPrefs.GetInt("Sound") == 1) {
    	    
    		bus_sound.SetActive(false);
    	}
        // Cleared before the level starts, because the static values survive a scene reload.
        checkPoint = 0;
        TriggerAndpick.pickcounter = 0;
        // Every mission and instruction is hidden first so only the one chosen below ends up
        // active.
        for (i = 0; (i < missions.Length); i++) {
            missions[i].active = false;
        }
		
		for (i = 0; (i < Inst.Length); i++) {
        	Inst[i].active = false;
       }
        
        

        // timeScale is global and carries over into a newly loaded scene, so the slow-down from a
        // previous ending must be undone here; the five second waits below also run on scaled
        // time.
        Time.timeScale = 1;
        taskFail.active = false;
        taskComp.active = false;
        // A level outside 0 to 9 gets no mission, no instruction and keeps instrution true.
        mission_Status = PlayerPrefs.GetInt("level");
        Debug.Log(mission_Status);
		
        // Each branch shows mission N and instruction N, sets the countdown and waits. Example:
        // level 3 gives 180 seconds, shown as "03 : 00", and moves busObj to a fixed start point
        // as levels 1 and 5 also do; levels 4 and 6 to 9 get 240 seconds.
        if (mission_Status == 0) {
			missions[0].active=true;
			completionTime=60f;
			Inst[0].active=true;
             yield return new WaitForSeconds(5);
			Inst[0].active = false;
			instrution = false;
            
        }else if (mission_Status == 1) {
           missions[1].active=true;
			completionTime=60f;
			busObj.transform.position=new Vector3(-278.9174f,75.03f,260.3271f);
			Inst[1].active = true;
             yield return new WaitForSeconds(5);
			Inst[1].active = false;
			instrution = false;
            
        }else if (mission_Status == 2) {
            missions[2].active=true;
			completionTime=120f;
			Inst[2].active = true;
             yield return new WaitForSeconds(5);
			Inst[2].active = false;
			instrution = false;
           
        }else if (mission_Status == 3) {
           missions[3].active=true;
			completionTime=180f;
			busObj.transform.position=new Vector3(-278.9174f,75.03f,260.3271f);
			Inst[3].active = true;
             yield return new WaitForSeconds(5);
			Inst[3].active = false;
			instrution = false;
            
        }else if (mission_Status == 4) {
            missions[4].active=true;
			completionTime=240f;
			Inst[4].active = true;
            yield return new WaitForSeconds(5);
			Inst[4].active = false;
			instrution = false;
           
        }else if (mission_Status == 5) {
            missions[5].active=true;
			completionTime=300f;
			busObj.transform.position=new Vector3(-278.9174f,75.03f,260.3271f);
			Inst[5].active = true;
              yield return new WaitForSeconds(5);
			Inst[5].active = false;
			instrution = false;
           
        }else if (mission_Status == 6) {
            missions[6].active=true;
			completionTime=240f;
			Inst[6].active = true;
              yield return new WaitForSeconds(5);
			Inst[6].active = false;
			instrution = false;
           
        }else if (mission_Status == 7) {
            missions[7].active=true;
			completionTime=240f;
			Inst[7].active = true;
			yield return new WaitForSeconds(5);
			Inst[7].active = false;
			instrution = false;
            
        }else if (mission_Status == 8) {
            missions[8].active=true;
			completionTime=240f;
			Inst[8].active = true;
			yield return new WaitForSeconds(5);
			Inst[8].active = false;
			instrution = false;
            
        }else if (mission_Status == 9) {
            missions[9].active=true;
			completionTime=240f;
			Inst[9].active = true;
			yield return new WaitForSeconds(5);
			Inst[9].active = false;
			instrution = false;
            
        }
		// For a level outside 0 to 9 the prompt appears at once and stays, because Update never
		// gets past its first check to hide it.
		tap.active = true;
        yield break;
        
    }

    public virtual void Update() {
        if (instrution==true){
			return;
			}
        if (Input.GetMouseButtonDown(0)) {
            
            tap.active=false;
			ScrnTap = true;

        }
        if (!is_game_over && ScrnTap) {
            completionTime = completionTime - Time.deltaTime;
            }
        // Minutes and seconds come from truncating casts. Example: 125.7 gives 125.7 / 60 = 2.09,
        // so 2, and 125.7 % 60 = 5.7, so 5, shown as "02 : 05".
        timer.text = string.Format("{0:00} : {1:00}", (int)(completionTime / 60), (int)(completionTime % 60));
       
        // Failure ending. Because completionTime is then held at 0, this block runs again on every
        // later frame and re-applies the same state.
        if ((completionTime <= 0) || (BoaderLine.fall)) {
            taskFail.active = true;
			bus_sound.SetActive(false);
			waitObj.SetActive (false);
			
            // A timeScale of 0.001 almost halts physics and scaled timers while rendering and
            // input carry on, so the failure panel still responds.
            Time.timeScale = 0.001f;
            completionTime = 0;
            is_game_over = true;
			ScrnTap = false;
            HUD.SetActive(false);
            text.SetActive(false);
            pauseTexture.enabled = false;
            for (i = 0; (i < missions.Length); i++) {
                missions[i].active=false;
            }
        }
        // Success needs checkPoint to equal the level's target while pickcounter matches: levels 0
        // to 2 need 1 and 1, level 3 needs 1 and 2, level 4 needs 2 and 2, levels 5 and 6 need 8
        // and 9 with 3 picks, levels 7, 8 and 9 need 10, 11 and 12 with 4 picks. A checkpoint
        // match with the wrong count sets completionTime to 0, so the failure block fires next
        // frame.
        if (mission_Status == 0) {
            // The time test stops a success in the same frame in which the timer reached zero.
            if ((checkPoint == 1 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 1) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    // Resetting checkPoint keeps this branch from firing again on later frames;
                    // success slows time to 0.01 rather than the failure's 0.001.
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 1) {
            if ((checkPoint == 1 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 1) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 2) {
            if ((checkPoint == 1 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 1) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not drop");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 3) {
            if ((checkPoint == 1 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 2) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 4) {
            if ((checkPoint == 2 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 2) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 5) {
            if ((checkPoint == 8 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 3) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 6) {
            if ((checkPoint == 9 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 3) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 7) {
            if ((checkPoint == 10 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 4) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 8) {
            if ((checkPoint == 11 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 4) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }else if (mission_Status == 9) {
            if ((checkPoint == 12 && !(completionTime <= 0))) {
                if (TriggerAndpick.pickcounter == 4) {
                    taskComp.active=true;
                    this.setPlayerprefValue(mission_Status);
                    checkPoint = 0;
                    TriggerAndpick.pickcounter = 0;
                    Time.timeScale = 0.01f;
                    is_game_over = true;
					ScrnTap = false;
                }else {
                    
                    Debug.Log("not pick");
                    completionTime=0;
                }
            }
        }
    }

      
    /// <summary>
    /// Raises MissionClear by one only when the stored value is at most the finished level, so
    /// replaying an earlier level does not advance it. Example: stored 2 and level 2 gives 3;
    /// stored 3 and level 0 leaves 3; stored 2 and level 5 gives only 3, since the value is
    /// incremented, not set to level + 1.
    /// </summary>
    public virtual void setPlayerprefValue(int level) {
        if (PlayerPrefs.GetInt("MissionClear") <= level) {
            PlayerPrefs.SetInt("MissionClear", (PlayerPrefs.GetInt("MissionClear") + 1));
        } else {
            // Writes back the value just read, so the stored number does not change.
            PlayerPrefs.SetInt("MissionClear", PlayerPrefs.GetInt("MissionClear"));
        }
    
    }
}
