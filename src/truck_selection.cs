/*
 * Drives a vehicle-shop screen. i tracks which entry of the parallel trucks and truckinfo arrays
 * is shown, and Update sets the previous and next buttons and the price labels from it. The buy
 * handlers spend the saved totalScore and set a truckN ownership flag, after which disablebye
 * hides the buy and price objects of every owned truck. Car_N stores the chosen vehicle under car,
 * the key PanalManager.OpenCar reads in the level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class truck_selection : MonoBehaviour {

	public GameObject[] trucks;
	public GameObject[] truckinfo;
	public GameObject bye1;
	public GameObject bye2;
	public GameObject bye3;
	public GameObject bye4;
	public GameObject bye5;
	public GameObject bye6;
	/// <summary>
	/// Index of the truck currently shown; trucks and truckinfo are indexed together, so both
	/// arrays need the same length.
	/// </summary>
	int i ;
	public GameObject btnNext;
	public GameObject btnPre;
	public Text ScoreText;

	public Text priz;
	public Text priz_1;
	public Text priz_2;
	public Text priz_3;
	public GameObject money;
	public GameObject money_1;
	public GameObject money_2;
	public GameObject money_3;


    AudioSource source;
	// Use this for initialization
	void Start () {
		trucks [0].SetActive (true);
		truckinfo [0].SetActive (true);
		ScoreText.text = PlayerPrefs.GetInt ("totalScore").ToString ();


		disablebye ();



        source = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
		// Prev is hidden on the first truck and Next on the last, so each button is only shown
		// where a neighbouring entry exists.
		if (i == 0) {
			btnPre.SetActive (false);
		}
		else {
			btnPre.SetActive (true);
		}
		if (i == trucks.Length - 1) {
			btnNext.SetActive (false);
		} else {
			btnNext.SetActive (true);
		}

		// Each index writes one of four price labels; i=3, for example, puts Price:25000 into
		// priz_2. Indexes outside 0–5 leave every label as it was.
		switch (i)
		{
		case 0:
			priz.text = " ";
			
			break;
		case 1:
			priz.text = "1000";

			break;
		case 2:
			priz_1.text = "5000";

			break;
		case 3:
			priz_2.text = "Price:25000";

			break;
		case 4:
			priz_3.text = "Price:30000";

			break;
		case 5:
			priz.text = "Price:50000";

			break;
		}
	}

	/// <summary>
	/// Hides the current pair, shows the following pair, then advances i, so i always names the
	/// visible truck.
	/// </summary>
	public void nextTruck(){
		if (i < trucks.Length) {
            source.enabled = true;
            source.Play();
						trucks [i].SetActive (false);
						truckinfo [i].SetActive (false);
						trucks [i + 1].SetActive (true);
						truckinfo [i + 1].SetActive (true);
						i++;
				
	}
	}
	/// <summary>
	/// Mirror of nextTruck: shows the previous pair and steps i back.
	/// </summary>
	public void preTruck(){
		if(i>-1){
            source.enabled = true;
            source.Play();
            trucks [i].SetActive (false);
			truckinfo [i].SetActive (false);
			trucks [i - 1].SetActive (true);
			truckinfo [i-1].SetActive (true);
			i--;
		}
	}

	public void btnBuy1(){
		// The price is checked against the saved total: with 1200 saved, buying leaves 200 and
		// sets truck1 to 1. Below the price nothing happens, not even the sound.
		if (PlayerPrefs.GetInt ("totalScore") >= 1000) {
            source.enabled = true;
            source.Play();

            PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - 1000);
			PlayerPrefs.SetInt ("truck1",1);
			disablebye ();
		}
	}
	public void btnBuy2(){
		if (PlayerPrefs.GetInt ("totalScore") >= 5000) {
            source.enabled = true;
            source.Play();
            PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - 5000);
			PlayerPrefs.SetInt ("truck2",1);
			disablebye ();
		}
	}
	public void btnBuy3(){
		if (PlayerPrefs.GetInt ("totalScore") >= 25000) {
            source.enabled = true;
            source.Play();
            PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - 25000);
			PlayerPrefs.SetInt ("truck3",1);
			disablebye ();
		}
	}
	public void btnBuy4(){
		if (PlayerPrefs.GetInt ("totalScore") >= 30000) {
            source.enabled = true;
            source.Play();
            PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - 30000);
			PlayerPrefs.SetInt ("truck4",1);
			disablebye ();
		}
	}
	public void btnBuy5(){
		if (PlayerPrefs.GetInt ("totalScore") >= 50000) {
            source.enabled = true;
            source.Play();
            PlayerPrefs.SetInt ("totalScore", PlayerPrefs.GetInt ("totalScore") - 50000);
			PlayerPrefs.SetInt ("truck5",1);
			disablebye ();
		}
	}

	/// <summary>
	/// Ownership flags read as 0 when never set, so their buy buttons stay visible; truck5 and
	/// truck6 hide only the buy object, since they have no money object.
	/// </summary>
	public void disablebye(){
		ScoreText.text = PlayerPrefs.GetInt ("totalScore").ToString ();
		if (PlayerPrefs.GetInt("truck1")==1){
			bye1.SetActive (false);
			money.SetActive (false);
		}
		if (PlayerPrefs.GetInt("truck2")==1){
			bye2.SetActive (false);
			money_1.SetActive (false);
		}
		if (PlayerPrefs.GetInt("truck3")==1){
			bye3.SetActive (false);
			money_2.SetActive (false);
		}
		if (PlayerPrefs.GetInt("truck4")==1){
			bye4.SetActive (false);
			money_3.SetActive (false);
		}
		if (PlayerPrefs.GetInt("truck5")==1){
			bye5.SetActive (false);
		}
		if (PlayerPrefs.GetInt("truck6")==1){
			bye6.SetActive (false);
		}
	}

	/// <summary>
	/// Stores the choice under truckSelected, a key separate from car, which is the key OpenCar
	/// reads.
	/// </summary>
	public void select1(){
		PlayerPrefs.SetInt("truckSelected",1);
    }
	public void select2(){
		PlayerPrefs.SetInt("truckSelected",2);
	}
	public void select3(){
		PlayerPrefs.SetInt("truckSelected",3);
	}
	public void select4(){
		PlayerPrefs.SetInt("truckSelected",4);
	}
	public void select5(){
		PlayerPrefs.SetInt("truckSelected",5);
	}

	public void btnBack(){
	
    }

	/// <summary>
	/// Stores 1 under car; OpenCar then activates mainCar[0].
	/// </summary>
	public void Car_1(){
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("car",1);
    }

	public void Car_2(){
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("car",2);
    }
	public void Car_3(){
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("car",3);
    }

	public void Car_4(){
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("car",4);
    }

	public void Car_5(){
        source.enabled = true;
        source.Play();
        PlayerPrefs.SetInt("car",5);
    }


}
