/*
 * Drives the opening and main menu scenes through the host's typed commands, then checks which
 * named objects are active, the saved prefs, audio and quit flags, the captured console log and
 * the loaded scene. The base constructor resets prefs, timeScale, volume and the quit flag for
 * each test, and each Open rebuilds the scene, so no test depends on another. Every command used
 * here runs at least one frame, so a click's effects are in place for the next assertion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void OpeningBarSetsTimeGoingAndFillsIntoMainMenu () {
		// With timeScale 0, scaled time stands still, yet "wait 2" still runs 100 frames of 0.02
		// s, and the bar is expected halfway through its four seconds, so 0.5 within 0.05.
		Time.timeScale = 0;
		Open (null, "wait 2");
		Assert.InRange (Get<Slider> ("LoadingBar.loadingBar").value, 0.45f, 0.55f);
		// 105 more frames take the total past four seconds, and a load asked for during a frame
		// opens at that frame's end.
		Do ("wait 2.1");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void MenuButtonsSwapPanelsWithAClick () {
		Open ("MainMenu", "click MainMenu Play");
		// Expect wants bare names active and names with a leading minus hidden.
		Expect ("LevelPanal backbutton -play_panal");
		Assert.True (Get<AudioSource> ("MainMenu").isPlaying);
		Do ("click MainMenu BackToMainMenu");
		Expect ("-LevelPanal -backbutton play_panal");
		Do ("click MainMenu Setting");
		Expect ("setting_Panel -play_panal");
		Do ("click MainMenu BackfromSetting", "click MainMenu Shop");
		Expect ("-setting_Panel garage -play_panal");
		Do ("click MainMenu BacktoMenu", "click MainMenu ToShopPanel_Day");
		Expect ("-garage play_panal DayPanal -LevelPanal");
		Do ("click MainMenu Shop", "click MainMenu BackToStageButton_Day");
		Expect ("-garage LevelPanal");
		Do ("click MainMenu ToShopPanel_Night");
		Expect ("-LevelPanal");
		Do ("click MainMenu BackToStageButton_Night", "click MainMenu ToShopPanel_Rain");
		Expect ("-LevelPanal");
		Do ("click MainMenu BackToStageButton_Rain", "click MainMenu OnBack");
		Expect ("LevelPanal");
		Assert.True (PlayerPrefs.HasKey ("Just"));
	}

	[Fact]
	public void SoundButtonsSwapAndSetTheVolume () {
		Open ("MainMenu", "click MainMenu OnSoundOff");
		// Sound off hides its own button, shows SoundOn, mutes the listener and saves 0; sound on
		// restores both to 1.
		Expect ("-SoundOff SoundOn");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundValue"));
		Do ("click MainMenu OnSoundOn");
		Expect ("SoundOff -SoundOn");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("SoundValue"));
	}

	[Fact]
	public void ExitPanelAsksBeforeQuitting () {
		Open ("MainMenu", "click MainMenu ExitButton");
		Expect ("ExitPanel");
		Do ("click MainMenu OnNo");
		Expect ("-ExitPanel");
		// Escape counts as pressed for one frame only and reopens the exit panel; only OnYes sets
		// the quit flag.
		Do ("key Escape");
		Expect ("ExitPanel");
		Assert.False (Application.quitAsked);
		Do ("click MainMenu OnYes");
		Assert.True (Application.quitAsked);
	}

	[Fact]
	public void LinksOpenTheirAddressesAndPrivacyPanel () {
		Open ("MainMenu", "click MainMenu MoreGames", "click MainMenu privacyyes");
		// The captured console must show the two OpenURL lines in this order, the second address
		// ending in privacy.
		Assert.Matches ("OpenURL https://play\\.google\\.com/\\S+\\s+OpenURL https://\\S+privacy", log.ToString ());
		Do ("click MainMenu PrivacyPolicy");
		Expect ("privacypanal");
		Do ("click MainMenu privacyNo");
		Expect ("-privacypanal");
	}

	[Fact]
	public void LevelButtonShowsItsDescriptionAlone () {
		Open ("MainMenu", "click LevelSelect level_4");
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		// Level buttons count from 1 and description rows from 0, so level_4 shows description[3].
		Expect ("description[3] nextButton");
		Do ("click LevelSelect level_10");
		Assert.Equal (10, PlayerPrefs.GetInt ("level"));
		// After level_10 only row 9 of the ten is active, so the earlier description is hidden
		// again.
		Assert.Equal (new[] { 9 }, Enumerable.Range (0, 10).Where (n => GameObject.Find ("description[" + n + "]") != null));
		Do ("click LevelSelect back_level");
		Expect ("LevelPanal");
	}

	[Fact]
	public void LockCoversFollowUnlockedLevels () {
		Open ("MainMenu");
		Assert.Equal (1, PlayerPrefs.GetInt ("un_lock"));
		// With nothing saved, opening writes un_lock 1, and the covers load_2 and load_10 show.
		Expect ("load_2 load_10");
		PlayerPrefs.SetInt ("un_lock", 4);
		Open ("MainMenu");
		// With un_lock 4, the covers for levels 2 to 4 hide while load_5 and load_10 stay.
		Expect ("-load_2 -load_3 -load_4 load_5 load_10");
	}

	[Fact]
	public void BackFromALevelOpensTheDayPanelOnce () {
		// A saved levelnext makes the menu open on the day panel and resets the key to 0, so the
		// next open starts normally.
		PlayerPrefs.SetInt ("levelnext", 2);
		Open ("MainMenu");
		Expect ("DayPanal");
		Assert.Equal (0, PlayerPrefs.GetInt ("levelnext"));
		Open ("MainMenu", "click MainMenu Play");
		Expect ("-DayPanal LevelPanal");
	}

	[Fact]
	public void StartingAMissionLoadsStageOne () {
		Open ("MainMenu", "click MainMenu ToShopPanel_Day", "click LevelSelect StartTheMission");
		Expect ("-DayPanal garage");
		Do ("click MainMenu PlayShop");
		Expect ("-garage loadingPanel");
		Assert.Contains ("interstitial asked", log.ToString ());
		// 205 frames pass the loading panel's four seconds.
		Do ("wait 4.1");
		Assert.Equal ("Stage_1", Scene);
	}

	[Theory]
	[InlineData (2, "Stage_2")]
	[InlineData (3, "Stage_3")]
	public void PlayBarLoadsTheStageOfItsNumber (int stageno, string stage) {
		Open ("MainMenu", "click MainMenu PlayShop");
		// The number is changed after the click and before the frames run, and it decides which
		// stage loads.
		Get<PlayLoadingBar> ("loadingPanel").stageno = stageno;
		Do ("wait 4.1");
		Assert.Equal (stage, Scene);
	}

	[Fact]
	public void GaragePagesThroughTrucks () {
		Open ("MainMenu", "click MainMenu Shop");
		Expect ("trucks[0] truckinfo[0] -btnPre btnNext");
		Do ("click garage nextTruck");
		Expect ("-trucks[0] trucks[1] truckinfo[1] btnPre");
		Assert.Equal ("1000", Get<Text> ("priz").text);
		// Four more clicks go from trucks[1] to trucks[5], the last, where the next button hides.
		Do ("click garage nextTruck", "click garage nextTruck", "click garage nextTruck", "click garage nextTruck");
		Expect ("trucks[5] -btnNext");
		Assert.Equal ("Price:30000", Get<Text> ("priz_3").text);
		Assert.Equal ("Price:50000", Get<Text> ("priz").text);
		Do ("click garage preTruck");
		Expect ("trucks[4] -trucks[5] btnNext");
	}

	[Fact]
	public void BuyingTakesThePriceAndHidesTheButton () {
		PlayerPrefs.SetInt ("totalScore", 6000);
		Open ("MainMenu", "click MainMenu Shop", "click garage btnBuy2");
		// 6000 less the 1000 left means truck 2 costs 5000, and ownership is saved as truck2 = 1.
		Assert.Equal (1000, PlayerPrefs.GetInt ("totalScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("truck2"));
		Assert.Equal ("1000", Get<Text> ("ScoreText").text);
		Expect ("-bye2 -money_1 bye1");
	}

	[Fact]
	public void BuyingWithTooLittleChangesNothingAndOwnedTrucksStartHidden () {
		PlayerPrefs.SetInt ("totalScore", 49999);
		PlayerPrefs.SetInt ("truck5", 1);
		Open ("MainMenu", "click MainMenu Shop");
		Expect ("-bye5 bye4");
		Do ("click garage btnBuy5");
		Assert.Equal (49999, PlayerPrefs.GetInt ("totalScore"));
		Do ("click garage btnBuy4");
		// Truck 4 costs 30000, so 49999 - 30000 = 19999.
		Assert.Equal (19999, PlayerPrefs.GetInt ("totalScore"));
		Expect ("-bye4 -money_3 money_2");
	}

	[Fact]
	public void ChoosingSavesCarAndTruck () {
		Open ("MainMenu", "click MainMenu Shop", "click garage Car_3", "click garage select4");
		Assert.Equal (3, PlayerPrefs.GetInt ("car"));
		Assert.Equal (4, PlayerPrefs.GetInt ("truckSelected"));
	}

	[Fact]
	public void RewardedAdAsksTheAdService () {
		Open ("MainMenu", "click MainMenu ShowRewardedAd");
		Assert.Contains ("rewarded video asked", log.ToString ());
	}

	[Fact]
	public void DisplaysTurnEachFrame () {
		Open ("MainMenu", "wait 0.18");
		// "wait 0.18" runs 9 frames; angles are read back between 0 and 360 and compared to 2
		// decimal places, so 358 is a 2 degree turn the other way.
		Assert.Equal (358, Get<Transform> ("RotateCar").eulerAngles.y, 2);
		Assert.Equal (5, Get<Transform> ("Rotatecam").eulerAngles.y, 2);
	}

	[Fact]
	public void CameraPathWaitsForUpArrowWithItsInfoBox () {
		Open ("MainMenu");
		// One frame lets OnGUI draw the box into GUI.texts, which is cleared before each OnGUI
		// pass, so the UpArrow frame leaves it empty.
		Get<CameraInputDemo> ("CameraInputDemo").ShowInformation ("Press up");
		Do ("wait 0.02");
		Assert.Contains ("Press up", GUI.texts);
		Do ("key UpArrow");
		Assert.Empty (GUI.texts);
	}
}
