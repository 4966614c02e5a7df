/*
 * Fills a slider over loadingTime seconds, then saves the current scene's build index under
 * levelnext and loads MainMenu, where LevelSelect reads that value.
 */
using UnityEngine;
using UnityEngine.UI;
public class NextLoadingBar : MonoBehaviour {

	public float loadingTime;
	public Slider loadingBar;
	private float time;
	private string stage;

	private bool ads;

	// Use this for initialization
	void Start () {
		loadingBar.value = 0;
		time = loadingTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (loadingBar.value <= 1) {
			// Each frame adds deltaTime/loadingTime; with loadingTime 2 and 0.02 s frames, that is
			// 0.01 a frame, so the bar is full after about 100 frames.
			loadingBar.value += (1 / loadingTime) * Time.deltaTime;
			if (loadingBar.value == 1) {
				PlayerPrefs.SetInt ("levelnext", Application.loadedLevel);
				Application.LoadLevel ("MainMenu");
			}
		}
	}
}
