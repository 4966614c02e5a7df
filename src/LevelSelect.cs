/*
 * Runs the level-select screen from two saved values: un_lock, how many levels are open, and
 * level, the level the player picked. Start sets un_lock to 1 on first run and hides the lock
 * overlays of open levels. If NextLoadingBar stored scene index 2 under levelnext, Start clears
 * that value and opens the day panel instead of the level list. Each level_N button plays the
 * click, shows the next button, saves N and shows only that level's description.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelSelect : MonoBehaviour {
	

	public int Ali;
	public GameObject Levelpanal;
	/// <summary>
	/// Holds one description object per level, at index level minus one; the level_N handlers use
	/// indices 0 to 9, so the array needs at least ten entries.
	/// </summary>
	public GameObject[] description;
	/// <summary>
	/// Lock overlays for levels 2 to 10; LockOrUnlockCheck hides each one whose level number is at
	/// most un_lock, and level 1 has none.
	/// </summary>
	public GameObject load_2;
	public GameObject load_3;
	public GameObject load_4;
	public GameObject load_5;
	public GameObject load_6;
	public GameObject load_7;
	public GameObject load_8;
	public GameObject load_9;
	public GameObject load_10;


	private AsyncOperation ao;



	public GameObject DayPanal;

	public GameObject ShopPanel;
    public PlayLoadingBar bar;



	/// <summary>
	/// The click sound is taken from this same object in Start, so the level handlers need an
	/// AudioSource here.
	/// </summary>
	private AudioSource source;
	public GameObject nextButton;
	public GameObject Exitpanal;
	/// <summary>
	/// Set only in Start, and then always to 2, the value that made that branch run.
	/// </summary>
	private int LEVEL_NEXT;
	// Use this for initialization
	void Start () {
		initializePlayerPrefs ();
		LockOrUnlockCheck ();
		source = GetComponent<AudioSource> ();

		// NextLoadingBar writes levelnext as a scene build index before it returns to MainMenu.
		// GetInt yields 0 when the key is unset, so a fresh start shows the level list. Resetting
		// the key to 0 makes the day panel open only once per return.
		if (PlayerPrefs.GetInt ("levelnext") == 2) {
			LEVEL_NEXT = PlayerPrefs.GetInt ("levelnext");
			PlayerPrefs.SetInt ("levelnext", 0);
			DayPanal.SetActive (true);
			Levelpanal.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, which Unity also reports for the Android back key, opens the exit confirmation;
		// GetKeyDown fires once per press.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Exitpanal.SetActive (true);
			print ("back...");
		}
	}



	IEnumerator my_play_game()
	{
		// Sets timeScale back to 1 so that frame-time motion and WaitForSeconds run at normal
		// speed; the zero wait is there only because an iterator needs a yield.
		Time.timeScale = 1;
		Debug.Log ("Here We r");
		yield return new WaitForSeconds (0f);
	}

	IEnumerator my_play_game_Night()
	{
		Time.timeScale = 1;
		yield return new WaitForSeconds (0f);
	}

	/// <summary>
	/// Leaves the day briefing for the shop and tells the PlayLoadingBar that it is loading stage
	/// 1.
	/// </summary>
	public void StartTheMission()
	{
		DayPanal.SetActive (false);
		ShopPanel.SetActive (true);
        bar.stageno = 1;
	}

	/// <summary>
	/// level_1 to level_10 share one pattern: play the click, show next, save N under level, and
	/// turn on description[N-1] while the other nine are turned off. For example, level_4 saves 4
	/// and shows only description[3].
	/// </summary>
	public void level_1()
	{
		// Enabling comes first because a disabled AudioSource will not play.
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",1);
			description [0].SetActive (true);
			description [1].SetActive (false);
			description [2].SetActive (false);
			description [3].SetActive (false);
		description[4].SetActive(false);
		description[5].SetActive(false);
		description[6].SetActive(false);
		description[7].SetActive(false);
		description[8].SetActive(false);
		description[9].SetActive(false);
	}

	public void level_2()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",2);
			description [1].SetActive (true);
			description [0].SetActive (false);
			description [2].SetActive (false);
			description [3].SetActive (false);
		description[4].SetActive(false);
		description[5].SetActive(false);
        description[6].SetActive(false);
        description[7].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_3()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",3);
			description [2].SetActive (true);
			description [0].SetActive (false);
			description [1].SetActive (false);
			description [3].SetActive (false);
		description[4].SetActive(false);
		description[5].SetActive(false);
        description[6].SetActive(false);
        description[7].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_4()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",4);
			description [3].SetActive (true);
			description [0].SetActive (false);
			description [1].SetActive (false);
			description [2].SetActive (false);
		description[4].SetActive(false);
		description[5].SetActive(false);
        description[6].SetActive(false);
        description[7].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_5()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",5);
		description[4].SetActive(true);
		description[0].SetActive(false);
		description[1].SetActive(false);
		description[2].SetActive(false);
		description[3].SetActive(false);
		description[5].SetActive(false);
        description[6].SetActive(false);
        description[7].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_6()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",6);
		description[5].SetActive(true);
		description[0].SetActive(false);
		description[1].SetActive(false);
		description[2].SetActive(false);
		description[3].SetActive(false);
		description[4].SetActive(false);
        description[6].SetActive(false);
        description[7].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_7()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",7);
		description[6].SetActive(true);
		description[0].SetActive(false);
		description[1].SetActive(false);
		description[2].SetActive(false);
		description[3].SetActive(false);
		description[4].SetActive(false);
		description[5].SetActive(false);
        description[7].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_8()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive(true);
		PlayerPrefs.SetInt ("level",8);
		description[7].SetActive(true);
		description[0].SetActive(false);
		description[1].SetActive(false);
		description[2].SetActive(false);
		description[3].SetActive(false);
		description[4].SetActive(false);
		description[5].SetActive(false);
		description[6].SetActive(false);
        description[8].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_9()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",9);
		description[8].SetActive(true);
		description[0].SetActive(false);
		description[1].SetActive(false);
		description[2].SetActive(false);
		description[3].SetActive(false);
		description[4].SetActive(false);
		description[5].SetActive(false);
		description[6].SetActive(false);
		description[7].SetActive(false);
        description[9].SetActive(false);
	}

	public void level_10()
	{
		source.enabled = true;
		source.Play ();
		nextButton.SetActive (true);
		PlayerPrefs.SetInt ("level",10);
		description[9].SetActive(true);
		description[0].SetActive(false);
		description[1].SetActive(false);
		description[2].SetActive(false);
		description[3].SetActive(false);
		description[4].SetActive(false);
		description[5].SetActive(false);
		description[6].SetActive(false);
		description[7].SetActive(false);
		description[8].SetActive(false);
	}

	/// <summary>
	/// Only reopens the level list; any panel that covered it stays as it is.
	/// </summary>
	public void back_level()
	{
		Levelpanal.SetActive (true);
	}

	/// <summary>
	/// The HasKey guard keeps an unlock count that already exists; on first run only level 1 is
	/// open.
	/// </summary>
	void initializePlayerPrefs()
	{
		if (!PlayerPrefs.HasKey ("un_lock")) {
			PlayerPrefs.SetInt ("un_lock",1);
		}
	}

	/// <summary>
	/// The checks are separate and cumulative: with un_lock at 4, load_2, load_3 and load_4 are
	/// hidden while load_5 to load_10 stay visible. Values below 2, the default 1 among them, hide
	/// nothing, and no overlay is ever turned back on.
	/// </summary>
	void LockOrUnlockCheck()
	{
		if (PlayerPrefs.GetInt ("un_lock") >= 2) {
			load_2.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 3) {
			load_3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 4) {
			load_4.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 5) {
			load_5.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 6) {
			load_6.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 7) {
			load_7.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 8) {
			load_8.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 9) {
			load_9.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("un_lock") >= 10) {
			load_10.SetActive (false);
		}
	}
}
