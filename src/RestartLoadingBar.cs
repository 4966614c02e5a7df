/*
 * Fills a slider over loadingTime seconds in the same way as PlayLoadingBar, then reloads the
 * current scene by its index; PanalManager enables it when a level is restarted.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartLoadingBar : MonoBehaviour {

	public float loadingTime;
	public Slider loadingBar;

	float time;

	string stage;

    bool ads;


	void Start () {

		loadingBar.value = 0;
		time = loadingTime;
	}

	void Update () {

		if (loadingBar.value <= 1) {

			loadingBar.value += (1f / loadingTime) * Time.deltaTime;


			if (loadingBar.value == 1) {
                   
                    Application.LoadLevel(Application.loadedLevel);
             }
		}
	}
}
