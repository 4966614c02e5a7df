/*
 * Play-mode tests that open the game's stage scenes and drive them through scripted steps (clicks
 * on the manager, bullet and tag hits, waits and touches). They then check which objects Expect
 * finds, the PlayerPrefs values saved, Time.timeScale, UI text, Timer.enabled and transforms. Each
 * test seeds PlayerPrefs before Open where the stage reads them, and later steps depend on the
 * state left by earlier ones in the same test.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play {

	[Fact]
	public void LevelStartShowsTheLevelAndPlacesTheChosenCar () {
		// With level 3 and car 2 saved, the stage shows level_3 and the second car, mainCar[1],
		// placed at spawn point position_1[2].
		PlayerPrefs.SetInt ("level", 3);
		PlayerPrefs.SetInt ("car", 2);
		Open ("Stage_1");
		Expect ("level_3 -level_1 mainCar[1] -mainCar[0]");
		Transform car = Get<Transform> ("mainCar[1]"), start = Get<Transform> ("position_1[2]");
		Assert.Equal (start.position.ToString (), car.position.ToString ());
		Assert.Equal (start.eulerAngles.y, car.eulerAngles.y, 3);
		// With the car key gone, mainCar[0] is used and is still placed at the same level-3 start
		// point.
		PlayerPrefs.saved.Remove ("car");
		Open ("Stage_1", "click manager OnPause");
		Expect ("mainCar[0] pausemenu_panal -Player");
		Assert.Equal (start.position.ToString (), Get<Transform> ("mainCar[0]").position.ToString ());
	}

	[Fact]
	public void CountdownShowsTimeThenStopsTheGameAtZero () {
		Open ("Stage_1");
		// 125.72 seconds, less 0.02 of waiting, leaves 125.70; that is 2 minutes 5 seconds, shown
		// as 0:02:05.
		Get<Timer> ("Timer").gameTimer = 125.72f;
		Do ("wait 0.02");
		Assert.Equal ("0:02:05", Get<Text> ("gameTimerText").text);
		Get<Timer> ("Timer").gameTimer = 1;
		Do ("wait 0.9");
		// After 0.9 of 1 second, TimeUp is not shown yet.
		Expect ("-TimeUp Player");
		// Another 0.2 s reaches zero and a further second passes before the frozen, time-up state
		// is checked.
		Do ("wait 0.2", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("0:00:00", Get<Text> ("gameTimerText").text);
		Assert.Equal ("0", Get<Text> ("timeup").text);
		Expect ("TimeUp -Play_panal -Player");
		Assert.False (Get<Timer> ("Timer").enabled);
	}

	[Fact]
	public void PauseFreezesAndResumeUndoesIt () {
		Open ("Stage_1", "click manager OnPause");
		Assert.Equal (0, Time.timeScale);
		Expect ("pausemenu_panal -Play_panal -Player");
		Assert.False (Get<Timer> ("Timer").enabled);
		Do ("click manager OnResume");
		Assert.Equal (1, Time.timeScale);
		Expect ("-pausemenu_panal Play_panal Player");
		Assert.True (Get<Timer> ("Timer").enabled);
		// Leaving for the menu from pause must restore timeScale to 1, or the menu scene would
		// stay frozen.
		Do ("click manager OnPause", "click manager OnMenu");
		Assert.Equal ("MainMenu", Scene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void BulletsScoreOnTargetsThenCompleteTheLevel () {
		Open ("Stage_1");
		Get<Transform> ("EnemyKilling").position = new Vector3 (3, 0, 4);
		// Each of the three targets adds 100 when hit by a Bullet, giving 300 on screen and in
		// totalScore.
		Do ("hit EnemyKilling Bullet", "hit Helicopter Bullet", "hit WaterTanker Bullet");
		Expect ("deadbody(Clone) -body bomb waterfall fire -LevelComplete");
		// The dead body is spawned where EnemyKilling stood, here (3, 0, 4).
		Assert.Equal ("(3, 0, 4)", Get<Transform> ("deadbody(Clone)").position.ToString ());
		Assert.Equal ("300", Get<Text> ("ScoreText").text);
		Assert.Equal (300, PlayerPrefs.GetInt ("totalScore"));
		// Timeline after the hits: fire is gone by 2 s, LevelComplete shows by 3 s, and the dead
		// body is removed by 5 s.
		Do ("wait 2");
		Expect ("-fire -LevelComplete deadbody(Clone)");
		Do ("wait 1");
		Expect ("LevelComplete deadbody(Clone)");
		Do ("wait 2");
		Expect ("-deadbody(Clone)");
	}

	[Fact]
	public void OtherTagsDoNothingToTargets () {
		// Player, Enemy and Civilen tags leave every target intact and score nothing, even after
		// 5.1 seconds.
		Open ("Stage_1", "hit EnemyKilling Player", "hit Helicopter Enemy", "hit WaterTanker Civilen", "wait 5.1");
		Expect ("body -bomb -waterfall fire -LevelComplete");
		Assert.Equal (0, PlayerPrefs.GetInt ("totalScore"));
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextDayLevel () {
		PlayerPrefs.SetInt ("level", 3);
		PlayerPrefs.SetInt ("car", 1);
		Open ("Stage_1", "click manager levelcomplete");
		// On the day stage, finishing level 3 stores 4 in un_lock.
		Assert.Equal (4, PlayerPrefs.GetInt ("un_lock"));
		Expect ("LevelComplete -Play_panal -Player");
		Assert.False (Get<Timer> ("Timer").enabled);
	}

	[Theory]
	[InlineData ("Stage_2", "un_lock_Night")]
	[InlineData ("Stage_3", "un_lock_Rain")]
	public void LevelCompleteAtNightOrRainUnlocksItsOwnKey (string stage, string key) {
		PlayerPrefs.SetInt ("level", 5);
		PlayerPrefs.SetInt ("car", 1);
		Open (stage, "click manager levelcomplete");
		// On the night and rain stages, finishing level 5 stores 6 under that stage's own key, and
		// un_lock stays unset.
		Assert.Equal (6, PlayerPrefs.GetInt (key));
		Assert.False (PlayerPrefs.HasKey ("un_lock"));
		Expect ("LevelComplete -Play_panal -Player");
	}

	[Fact]
	public void LevelFailedStopsThePlay () {
		Open ("Stage_1", "click manager levelFailed");
		Expect ("LevelFailed -Play_panal -Player");
		Assert.False (Get<Timer> ("Timer").enabled);
	}

	[Fact]
	public void RestartReloadsTheScene () {
		Open ("Stage_1", "click manager levelFailed", "click manager Restart");
		Assert.Equal (1, Time.timeScale);
		Expect ("LoadingImage -LevelFailed -Player Play_panal");
		Assert.Contains ("interstitial asked", log.ToString ());
		Do ("wait 4.1");
		Assert.Equal ("Stage_1", Scene);
		Expect ("-LoadingImage Player");
	}

	[Theory]
	[InlineData ("Stage_2", "Restart_Night")]
	[InlineData ("Stage_3", "Restart_Rain")]
	public void RestartAtNightOrRainShowsNoAd (string stage, string restart) {
		Open (stage, "click manager levelcomplete");
		// timeScale is forced to 0 so the test shows the restart sets it back to 1.
		Time.timeScale = 0;
		Do ("click manager " + restart);
		Assert.Equal (1, Time.timeScale);
		Expect ("LoadingImage -LevelComplete Play_panal -Player");
		Assert.DoesNotContain ("interstitial", log.ToString ());
		Do ("wait 4.1");
		Assert.Equal (stage, Scene);
		Expect ("-LoadingImage Player");
	}

	[Fact]
	public void NextLevelSavesItAndOpensTheDayPanel () {
		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.SetInt ("car", 1);
		Open ("Stage_1", "click manager next_level_Day");
		// Level 2 becomes 3 before the menu loads about 4 seconds later.
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Expect ("LoadingImage");
		Assert.Contains ("interstitial asked", log.ToString ());
		Do ("wait 4.2");
		Assert.Equal ("MainMenu", Scene);
		Expect ("DayPanal");
	}

	[Theory]
	[InlineData ("Stage_2", "next_level_Night", 3)]
	[InlineData ("Stage_3", "next_level_Rain", 4)]
	public void NextLevelAtNightOrRainOpensTheMenuAsIs (string stage, string next, int index) {
		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.SetInt ("car", 1);
		Open (stage, "click manager " + next, "wait 4.2");
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("MainMenu", Scene);
		// levelnext is 3 for the night stage and 4 for the rain stage.
		Assert.Equal (index, PlayerPrefs.GetInt ("levelnext"));
		Expect ("-DayPanal");
		Assert.DoesNotContain ("interstitial", log.ToString ());
	}

	[Fact]
	public void EnemyLeftShowsItsPanelWhenNoEnemyIsLeft () {
		// While EnemyKilling is still alive, img stays hidden.
		Open ("Stage_1", "wait 3.1");
		Expect ("-img");
		// img appears between 2.9 and 3.1 seconds after the last enemy is hit.
		Do ("hit EnemyKilling Bullet", "wait 2.9");
		Expect ("-img");
		Do ("wait 0.2");
		Expect ("img");
	}

	[Fact]
	public void CivilianHitStopsTheWheels () {
		Open ("Stage_1", "wait 0.08");
		// After 0.08 s the first wheel is at 25 degrees, and pausing keeps it there.
		Assert.Equal (25, Get<Transform> ("wheel[0]").eulerAngles.x, 2);
		Do ("click manager OnPause", "wait 0.1");
		Assert.Equal (25, Get<Transform> ("wheel[0]").eulerAngles.x, 2);
		// A Civilen hit shows Man and leaves all four wheels at 30 degrees.
		Do ("click manager OnResume", "hit WallCollide Civilen", "wait 0.1");
		Expect ("Man");
		for (int n = 0; n < 4; n++) {
			Assert.Equal (30, Get<Transform> ("wheel[" + n + "]").eulerAngles.x, 2);
		}
	}

	[Fact]
	public void OrbitCameraStartsBehindTheTargetAndTurns () {
		Open ("Stage_1");
		Transform orbit = Get<Transform> ("RotateAroundCar");
		// The orbit camera starts 10 units from the origin, with a pitch of 20 degrees.
		Assert.Equal (10, Math.Sqrt (Vector3.Dot (orbit.position, orbit.position)), 3);
		Assert.Equal (20, orbit.eulerAngles.x, 2);
		Do ("wait 0.98");
		Assert.Equal (20, orbit.eulerAngles.y, 2);
		// A horizontal touch of 10 moves the yaw from 20 to 30.4 degrees.
		Do ("touch 10 0");
		Assert.Equal (30.4, orbit.eulerAngles.y, 2);
	}

	[Fact]
	public void OrbitPitchIsHeldBetweenTenAndSixty () {
		// A vertical drag of -500 is clamped to a pitch of 60, and one of +1000 is clamped to 10.
		Open ("Stage_1", "touch 0 -500");
		Assert.Equal (60, Get<Transform> ("RotateAroundCar").eulerAngles.x, 2);
		Do ("touch 0 1000");
		Assert.Equal (10, Get<Transform> ("RotateAroundCar").eulerAngles.x, 2);
	}
}
