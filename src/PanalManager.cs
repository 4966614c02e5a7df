/*
 * Runs the in-level flow for a driving mission. Start reads the saved car and level from
 * PlayerPrefs, activates that car and the level object, and moves the car to the level's spawn
 * point. During play it watches the Timer and switches to the time-up panel when the countdown
 * reaches zero, while scorAdd, levelFailed and levelcomplete are called from outside. The pause,
 * restart and next-level handlers toggle the panels, player and timer together and set
 * Time.timeScale; restart and next-level end by enabling a loading-bar component on this object.
 * Progress reaches other scenes only through PlayerPrefs keys such as level, car, totalScore and
 * the un_lock keys.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PanalManager : MonoBehaviour {

	/// <summary>
	/// pause and resume are only set in OnPause and OnResume and always hold opposite values: pause
	/// is true during play, resume is true while the pause menu is open.
	/// </summary>
	public bool resume;
	public bool pause=true;
	public GameObject Play_panal;
	public GameObject pausemenu_panal;
	public GameObject TimeUp;
	public GameObject LevelFailed;
	public GameObject LevelComplete;
	public GameObject LoadingImage;
	GameObject player;
	/// <summary>
	/// Only gameTime.gameTimer is read from this Inspector reference; the Timer that gets disabled
	/// is the separate time field, which is looked up by tag.
	/// </summary>
	public Timer gameTime;

	/// <summary>
	/// Read from the PlayerPrefs key level in Start, and 0 when that key was never saved, in which
	/// case open_level activates nothing. The next-level handlers save this value plus one.
	/// </summary>
	int level_loaded;
	public int stage;

	public GameObject level_1;
	public GameObject level_2;
	public GameObject level_3;
	public GameObject level_4;
	public GameObject level_5;
	public GameObject level_6;
	public GameObject level_7;
	public GameObject level_8;
	public GameObject level_9;
	public GameObject level_10;

	Timer time;

	RestartLoadingBar restartbar;
	NextLoadingBar nextBar;

	/// <summary>
	/// Score for this run only, shown in ScoreText and on the time-up panel; the persistent total
	/// is kept separately under totalScore.
	/// </summary>
	public int scorepoint;
	public Text ScoreText;

	public Text timeup;
    public int car;
    AudioSource source;
    bool ads;
    /// <summary>
    /// Spawn points by level: entry N-1 holds the position and rotation for level N, so level 10
    /// needs at least 10 entries.
    /// </summary>
    public GameObject[] position_1;
    PlayLoadingBar bar;
	// Use this for initialization
	void Start () {
        // OpenCar must run before open_level, because it sets carIndex, the index open_level
        // uses into mainCar.
        OpenCar();
        level_loaded = PlayerPrefs.GetInt ("level");
        source = GameObject.Find("Canvas").GetComponent<AudioSource>();
        print (level_loaded);
		open_level ();
		// The Timer is found by its tag and both loading bars are taken from this same object;
		// Update and every handler below depend on these references and on player being filled
		// here.
		time = GameObject.FindGameObjectWithTag ("Timer").GetComponent<Timer> ();
		restartbar = GetComponent<RestartLoadingBar> ();
		nextBar = GetComponent<NextLoadingBar> ();

		player = GameObject.FindGameObjectWithTag ("Player");
	}

	// Update is called once per frame
	void Update () {
		
		// This branch runs on every frame while the countdown is at or below zero, so the panel,
		// score text and deactivation are reapplied each frame; disabling the Timer stops its own
		// Update from ticking.
		if (gameTime.gameTimer <= 0) {
			TimeUp.SetActive (true);
			timeup.text = scorepoint.ToString();
			Play_panal.SetActive (false);
			player.SetActive (false);
			time.enabled=false;
		}

	}

	public void OnPause(){
		// A timeScale of 0 makes Time.deltaTime 0, which halts the countdown and any per-frame
		// motion scaled by deltaTime; the player and timer are also switched off directly.
		Time.timeScale = 0f;
		pausemenu_panal.SetActive (true);
		Play_panal.SetActive (false);
        // The source belongs to the object named Canvas and is enabled before Play, since a
        // disabled AudioSource does not play.
        source.enabled = true;
        source.Play();
        player.SetActive (false);
		time.enabled=false;
		pause = false;
		resume = true;

	}

	public void OnResume(){
		// Reverses OnPause step for step, restoring normal time so the Timer and movement advance
		// again.
		Time.timeScale = 1f;
        source.enabled = true;
        source.Play();
        pausemenu_panal.SetActive (false);
		Play_panal.SetActive (true);
		player.SetActive (true);
		time.enabled=true;
		pause = true;
		resume = false;
	}

	public void OnMenu(){
        source.enabled = true;
        source.Play();
        // Time.timeScale is global and survives a scene change, so it is reset to 1 here;
        // otherwise leaving from the pause menu would carry a timeScale of 0 into the menu.
        Application.LoadLevel("MainMenu");
		Time.timeScale = 1f;


	}
	/// <summary>
	/// Adds 100 both to this run's score and to the saved totalScore that truck_selection spends; a
	/// saved total of 2300 becomes 2400. WaterTanker calls this when a Bullet hits it.
	/// </summary>
	public void scorAdd(){

		scorepoint = scorepoint + 100;
		ScoreText.text = scorepoint.ToString ();
		PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore")+ 100);

	}

	/// <summary>
	/// Time is restored first because Timer and OnPause can leave timeScale at 0, where
	/// WaitForSeconds would never finish and a loading bar that advances by Time.deltaTime would
	/// not move.
	/// </summary>
	IEnumerator play_Restart(){
  
		Time.timeScale = 1f;

		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		TimeUp.SetActive (false);
		pausemenu_panal.SetActive (false);
		// Yielding lets the coroutine resume on a later frame, after the loading image has had a
		// frame to appear.
		yield return new WaitForSeconds (0);
		player.SetActive (false);
		// Enabling RestartLoadingBar lets its Update fill the slider over its loadingTime and then
		// reload the current scene; an interstitial is requested through AdsManager.Instance at
		// the same moment.
		restartbar.enabled = true;
        AdsManager.Instance.ShowInterstitial();
        ads = true;
        Play_panal.SetActive (true);
	}

	/// <summary>
	/// StartCoroutine runs the coroutine at once up to its first yield, so the loading image is
	/// already shown when the level-complete panel is hidden below.
	/// </summary>
	public void Restart(){
        source.enabled = true;
        source.Play();

        StartCoroutine (play_Restart());

		LevelComplete.SetActive(false);
	}
	/// <summary>
	/// The failed panel replaces the play panel and the player and timer stop, but timeScale is
	/// left unchanged.
	/// </summary>
	public void levelFailed(){
		LevelFailed.SetActive (true);
		Play_panal.SetActive (false);
		player.SetActive (false);
		time.enabled=false;
	}



	/// <summary>
	/// stage chooses the unlock key: 1 writes un_lock, 2 writes un_lock_Night and 3 writes
	/// un_lock_Rain, each set to the current level plus one, so finishing level 4 stores 5. Any
	/// other stage writes nothing and shows no panel.
	/// </summary>
	public void levelcomplete(){
		if (stage == 1) {
			int level = PlayerPrefs.GetInt ("level");
			PlayerPrefs.SetInt ("un_lock", level + 1);
			LevelComplete.SetActive (true);
			Play_panal.SetActive (false);
			time.enabled = false;
			player.SetActive (false);
		} else if (stage == 2) {
			int level = PlayerPrefs.GetInt ("level");
			PlayerPrefs.SetInt ("un_lock_Night", level + 1);
			LevelComplete.SetActive (true);
			Play_panal.SetActive (false);
			time.enabled = false;
			player.SetActive (false);
		} else if (stage == 3) {
			int level = PlayerPrefs.GetInt ("level");
			PlayerPrefs.SetInt ("un_lock_Rain", level + 1);
			LevelComplete.SetActive (true);
			Play_panal.SetActive (false);
			time.enabled = false;
			player.SetActive (false);
		}

	}
	/// <summary>
	/// Same steps as play_Restart, except that the player is not deactivated and no interstitial is
	/// requested.
	/// </summary>
	IEnumerator play_Restart_Night(){
		Time.timeScale = 1f;

		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		yield return new WaitForSeconds (0);


		restartbar.enabled = true;
		Play_panal.SetActive (true);

	}
	public void Restart_Night(){
        source.enabled = true;
        source.Play();
        StartCoroutine(play_Restart_Night());

		LevelComplete.SetActive (false);
	}

	/// <summary>
	/// Matches play_Restart_Night step for step.
	/// </summary>
	IEnumerator play_Restart_Rain(){

		Time.timeScale = 1f;

		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		yield return new WaitForSeconds (0);


		restartbar.enabled = true;
		Play_panal.SetActive (true);

	}
	public void Restart_Rain(){
        source.enabled = true;
        source.Play();
        StartCoroutine (play_Restart_Rain());

		LevelComplete.SetActive (false);
	}
	public void next_level_Day(){
		// The next level is saved before the loading bar starts, so the next time this component's
		// Start runs it reads the incremented value, for example 3 becomes 4.
		PlayerPrefs.SetInt ("level", level_loaded + 1);
        source.enabled = true;
        source.Play();
        StartCoroutine (NEXT_LEVEL());
	}

	/// <summary>
	/// Prepares the screen the same way as play_Restart, including restoring timeScale, but enables
	/// NextLoadingBar; of the three next-level coroutines, only this one requests an interstitial.
	/// </summary>
	IEnumerator NEXT_LEVEL(){
		
		Time.timeScale = 1f;

		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		yield return new WaitForSeconds (0);

		nextBar.enabled = true;
        AdsManager.Instance.ShowInterstitial();
        ads = true;
    }

	public void next_level_Night(){
		PlayerPrefs.SetInt ("level", level_loaded + 1);
        source.enabled = true;
        source.Play();
			StartCoroutine (NEXT_LEVEL_Night());
	}

	IEnumerator NEXT_LEVEL_Night(){

		Time.timeScale = 1f;

		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		yield return new WaitForSeconds (0);

		nextBar.enabled = true;
	}
	public void next_level_Rain(){
		PlayerPrefs.SetInt ("level", level_loaded + 1);
        source.enabled = true;
        source.Play();
        StartCoroutine (NEXT_LEVEL_Rain());
	}

	IEnumerator NEXT_LEVEL_Rain(){

		Time.timeScale = 1f;

		LoadingImage.SetActive (true);
		LevelFailed.SetActive (false);
		pausemenu_panal.SetActive (false);
		TimeUp.SetActive (false);
		yield return new WaitForSeconds (0);

		nextBar.enabled = true;
	}
	/// <summary>
	/// Activates the level object for level_loaded (1–10). It then copies the position and Euler
	/// angles of position_1[level_loaded - 1] onto mainCar[carIndex]. Values outside 1–10 change
	/// nothing.
	/// </summary>
	public void open_level(){
		
			// The level tests are independent, so at most one of them matches: level N activates
			// level_N and reads position_1[N-1].
			if (level_loaded==1){
				level_1.SetActive (true);
                mainCar[carIndex].transform.position=new Vector3(position_1[0].transform.position.x, position_1[0].transform.position.y, position_1[0].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[0].transform.eulerAngles.x, position_1[0].transform.eulerAngles.y, position_1[0].transform.eulerAngles.z);
            }
			if (level_loaded==2){
                level_2.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[1].transform.position.x, position_1[1].transform.position.y, position_1[1].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[1].transform.eulerAngles.x, position_1[1].transform.eulerAngles.y, position_1[1].transform.eulerAngles.z);
            }
			if (level_loaded ==3){
                level_3.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[2].transform.position.x, position_1[2].transform.position.y, position_1[2].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[2].transform.eulerAngles.x, position_1[2].transform.eulerAngles.y, position_1[2].transform.eulerAngles.z);
            }
			if (level_loaded ==4){
                level_4.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[3].transform.position.x, position_1[3].transform.position.y, position_1[3].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[3].transform.eulerAngles.x, position_1[3].transform.eulerAngles.y, position_1[3].transform.eulerAngles.z);
            }
			if (level_loaded ==5){
                level_5.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[4].transform.position.x, position_1[4].transform.position.y, position_1[4].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[4].transform.eulerAngles.x, position_1[4].transform.eulerAngles.y, position_1[4].transform.eulerAngles.z);
            }
			if (level_loaded ==6){
                level_6.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[5].transform.position.x, position_1[5].transform.position.y, position_1[5].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[5].transform.eulerAngles.x, position_1[5].transform.eulerAngles.y, position_1[5].transform.eulerAngles.z);
            }
			if (level_loaded ==7){
                level_7.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[6].transform.position.x, position_1[6].transform.position.y, position_1[6].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[6].transform.eulerAngles.x, position_1[6].transform.eulerAngles.y, position_1[6].transform.eulerAngles.z);
            }
			if (level_loaded ==8){
                level_8.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[7].transform.position.x, position_1[7].transform.position.y, position_1[7].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[7].transform.eulerAngles.x, position_1[7].transform.eulerAngles.y, position_1[7].transform.eulerAngles.z);
            }
			if (level_loaded ==9){
                level_9.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[8].transform.position.x, position_1[8].transform.position.y, position_1[8].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[8].transform.eulerAngles.x, position_1[8].transform.eulerAngles.y, position_1[8].transform.eulerAngles.z);
            }
			if (level_loaded ==10){
                level_10.SetActive (true);
                mainCar[carIndex].transform.position = new Vector3(position_1[9].transform.position.x, position_1[9].transform.position.y, position_1[9].transform.position.z);
                mainCar[carIndex].transform.eulerAngles = new Vector3(position_1[9].transform.eulerAngles.x, position_1[9].transform.eulerAngles.y, position_1[9].transform.eulerAngles.z);
            }

			
	}
	public GameObject[] mainCar;
	/// <summary>
	/// Index into mainCar, set only by OpenCar; it stays 0 until OpenCar runs.
	/// </summary>
	int carIndex;
	/// <summary>
	/// "car" holds the chosen vehicle 1–5, and the mainCar index is car minus one, so car 3 uses
	/// mainCar[2]. With no saved car, car 1 is used.
	/// </summary>
	public void OpenCar(){

		// Only the selected car is activated here; the other entries keep whatever active state
		// the scene gave them.
		if (PlayerPrefs.GetInt("car", 1)==1) {
			mainCar[0].SetActive (true);
		}
		if (PlayerPrefs.GetInt("car", 1)==2) {
			mainCar[1].SetActive (true);
		}

		if (PlayerPrefs.GetInt("car", 1)==3) {
			mainCar[2].SetActive (true);
		}

		if (PlayerPrefs.GetInt("car", 1)==4) {
			mainCar[3].SetActive (true);
		}

		if (PlayerPrefs.GetInt("car", 1)==5) {
			mainCar[4].SetActive (true);
		}

		// For a saved value outside 1–5, no car is activated above, yet carIndex still becomes
		// that value minus one; a saved 0, for example, gives -1.
		carIndex = PlayerPrefs.GetInt("car", 1) - 1;
	}
}
