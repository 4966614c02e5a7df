using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Fills a slider over loadingTime seconds, then opens MainMenu.
/// </summary>
public class LoadingBar : MonoBehaviour {

	public float loadingTime;
	public Slider loadingBar;
	private float time;

	private bool ads1;

	// Use this for initialization
	void Start () {
		// Sets the time scale back to 1 because deltaTime stays at zero while time is paused,
		// which would keep the bar from moving.
		Time.timeScale = 1;
		loadingBar.value = 0;
		time = loadingTime;
	}
	
	// Update is called once per frame
	void Update () {
		if (loadingBar.value <= 1) {
			// With loadingTime 4, the bar gains about a quarter each second and fills in about
			// four seconds.
			loadingBar.value += (1 / loadingTime) * Time.deltaTime;
			// Slider values are clamped to 1, so the bar reaches exactly 1 and this check can
			// pass.
			if (loadingBar.value == 1) {
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
