/*
 * Fills a UI slider from 0 so that it is full after about loadingTime seconds of scaled time, then
 * loads Stage_1, Stage_2 or Stage_3 according to stageno. With loadingTime 2 at 60 frames per
 * second, each frame adds about 0.0083.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayLoadingBar : MonoBehaviour {

	public float loadingTime;
	public Slider loadingBar;

	float time;

	string stage;

    bool ads_1;

  


    public int stageno;
	void Start () {

		loadingBar.value = 0;
		time = loadingTime;
	}

	void Update () {
		if (loadingBar.value <= 1) {
			

			loadingBar.value += (1f / loadingTime) * Time.deltaTime;
			Debug.Log ("Kam Kr raha ha");

			// Slider clamps its value to maxValue, so with a maximum of 1 the sum stops exactly at
			// 1 and this equality can be met.
			if (loadingBar.value == 1) {
               
                if (stageno == 1)
                {
                    Application.LoadLevel("Stage_1");
                }

                if (stageno == 2)
                {
                    Application.LoadLevel("Stage_2");
                }
                if (stageno == 3)
                {
                    Application.LoadLevel("Stage_3");
                }
            }
		}
	}
}
