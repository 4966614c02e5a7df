/*
 * Runs the main menu by switching panels on and off from UI button handlers, and each handler
 * first enables and plays the attached click AudioSource. The sound toggle is saved under
 * SoundValue and applied to AudioListener.volume, so muting lasts across sessions and affects all
 * audio. PlayShop leaves the garage for the loading panel, enables the PlayLoadingBar and requests
 * an interstitial from AdsManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MainMenu : MonoBehaviour {

	public GameObject play_panal;
	public GameObject setting_Panel;
	public GameObject ExitPanel;
	public GameObject SoundOff;
	public GameObject SoundOn;
	private AudioSource Music;
	public GameObject moreGames;
	private bool exit;
	private bool Map;
	private bool Back;
	private bool LevelMap;
	/// <summary>
	/// Start loads it from the saved Ali key; GetInt returns 0 when that key is absent.
	/// </summary>
	private int ali;
	private int SoundValue;
	public GameObject LevelPanal;
	public GameObject backbutton; 
	public GameObject garage;  
	public GameObject loadingPanel;
    public PlayLoadingBar bar;
	public GameObject TotalPoints;
	public GameObject DayPanal;
	private AudioSource source;
	private bool ads;
	public GameObject privacypanal;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
		// SoundOn and SoundOff act as a two-state toggle. The saved SoundValue (1 when none is
		// saved) picks the button shown and sets the volume.
		ali = PlayerPrefs.GetInt ("Ali");
		SoundValue = PlayerPrefs.GetInt ("SoundValue", 1);
		SoundOff.SetActive (SoundValue == 1);
		SoundOn.SetActive (SoundValue == 0);
		AudioListener.volume = SoundValue;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Play()
	{
		// Enabling before Play matters because a disabled AudioSource does not play; every handler
		// except ShowRewardedAd repeats this pair.
		source.enabled = true;
		source.Play ();
		LevelPanal.SetActive (true);
		play_panal.SetActive (false);
		backbutton.SetActive (true);
	}



	public void Setting()
	{
		source.enabled = true;
		source.Play ();
		play_panal.SetActive (false);
		setting_Panel.SetActive (true);
	}

	public void BackfromSetting()
	{
		source.enabled = true;
		source.Play ();
		play_panal.SetActive (true);
		setting_Panel.SetActive (false);
	}

	public void PlayShop()
	{
		source.enabled = true;
		source.Play ();
		garage.SetActive (false);
		// Shows the loading panel and enables bar before the interstitial request, so the screen
		// change does not wait on the ad call.
		loadingPanel.SetActive (true);
		bar.enabled = true;
		AdsManager.Instance.ShowInterstitial();
		ads = true;

	}

	public void ExitButton()
	{
		source.enabled = true;
		source.Play ();
		ExitPanel.SetActive (true);
	}

	/// <summary>
	/// Mutes the game: the SoundOn button becomes the visible one and 0 is saved, the same pair
	/// that Start restores from SoundValue. Volume 0 also silences later clicks.
	/// </summary>
	public void OnSoundOff()
	{
		source.enabled = true;
		source.Play ();
		SoundOff.SetActive (false);
		SoundOn.SetActive (true);
		PlayerPrefs.SetInt ("SoundValue", 0);
		AudioListener.volume=0;
	}

	/// <summary>
	/// Does the reverse of OnSoundOff; the stored 1 matches the default that Start uses when
	/// nothing is saved.
	/// </summary>
	public void OnSoundOn()
	{
		source.enabled = true;
		source.Play ();
		SoundOff.SetActive (true);
		SoundOn.SetActive (false);
		PlayerPrefs.SetInt ("SoundValue", 1);
		AudioListener.volume=1;
	}

	public void OnYes()
	{
		source.enabled = true;
		source.Play ();
		// Application.Quit has no effect in the editor.
		Application.Quit ();
	}

	public void OnNo()
	{
		source.enabled = true;
		source.Play ();
		ExitPanel.SetActive (false);
	}

	
	public void Shop()
	{
		source.enabled = true;
		source.Play ();
		garage.SetActive (true);
		play_panal.SetActive (false);
	}

	public void BacktoMenu()
	{
		source.enabled = true;
		source.Play ();
		garage.SetActive (false);
		play_panal.SetActive (true);
	}

	public void BackToMainMenu()
	{
		source.enabled = true;
		source.Play ();
		LevelPanal.SetActive (false);
		play_panal.SetActive (true);
		backbutton.SetActive (false);
	}

	/// <summary>
	/// Clears the Just preference and the four menu flags; no panel changes here.
	/// </summary>
	public void OnBack()
	{
		source.enabled = true;
		source.Play ();
		PlayerPrefs.SetInt ("Just", 0);
		Map = false;
		exit = false;
		LevelMap = false;
		Back = false;
	}

	public void MoreGames()
	{
		source.enabled = true;
		source.Play ();
		// Opens the store listing outside the app, which keeps running.
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=BelreNix+Solutions");
	}

	public void PrivacyPolicy()
	{
		source.enabled = true;
		source.Play ();
		privacypanal.SetActive (true);
	}

	public void privacyyes()
	{
		source.enabled = true;
		source.Play ();
		Application.OpenURL ("https://belrenixsolutions.blogspot.com/p/privacy-policy_25.html");
	}
	public void privacyNo()
	{
		source.enabled = true;
		source.Play ();
		privacypanal.SetActive (false);
	}

	/// <summary>
	/// The day, night and rain variants all hide the level list, but only the day one shows
	/// DayPanal, and only BackToStageButton_Day also hides the garage.
	/// </summary>
	public void ToShopPanel_Day()
	{
		source.enabled = true;
		source.Play ();
		DayPanal.SetActive (true);
		LevelPanal.SetActive (false);
	}
	public void BackToStageButton_Day()
	{
		source.enabled = true;
		source.Play ();
		garage.SetActive (false);
		LevelPanal.SetActive (true);

	}

	public void ToShopPanel_Night()
	{
		source.enabled = true;
		source.Play ();
		LevelPanal.SetActive (false);
	}
	public void BackToStageButton_Night()
	{
		source.enabled = true;
		source.Play ();
		LevelPanal.SetActive (true);

	}

	public void ToShopPanel_Rain()
	{
		source.enabled = true;
		source.Play ();
		LevelPanal.SetActive (false);
	}
	public void BackToStageButton_Rain()
	{
		source.enabled = true;
		source.Play ();
		LevelPanal.SetActive (true);
	}

	/// <summary>
	/// Unlike the other handlers, this one plays no click sound.
	/// </summary>
	public void ShowRewardedAd()
	{
		AdsManager.Instance.ShowRewardBasedVideo();
		ads = true;
	}

	
}
