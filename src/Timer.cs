/*
 * Counts gameTimer down by scaled frame time and shows it as h:mm:ss, so 125.7 displays 0:02:05.
 * At zero it pins the value to 0, sets timeScale to 0 and shows the manager's TimeUp panel once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public Text gameTimerText;
	public float gameTimer = 5 ;

	bool once=true;
	bool over;
	public PanalManager manager;

	// Update is called once per frame
	void Update () {

		gameTimer -= Time.deltaTime;

		if (gameTimer <= 0 && !over) {
			over = true;
			gameTimer = 0;
			Time.timeScale = 0;
		}



		int seconds = (int)(gameTimer % 60);
		int minutes = (int)(gameTimer / 60) % 60;
		int hours = (int)(gameTimer / 3600) % 24;

		string timerText = string.Format ("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);

		gameTimerText.text = timerText;

		if (gameTimer <= 0 && once) {
			manager.TimeUp.SetActive (true);
			once = false;
		}
	}
}
