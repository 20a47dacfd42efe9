/*
 * Runs the car showroom. Next and Back move carIndex, and Update wraps it, glides the camera
 * toward that car and shows either the price with an unlock button or Mine with a select button.
 * Unlock spends TotalEarning; Select saves SelectedCar for InGameUI and loads the next scene. The
 * stat sliders shift by cars.Length*4 per step instead of reading per-car values.
 */
using UnityEngine;
using UnityEngine.UI;
public class VehicleSelection
:
MonoBehaviour {

	public Transform cam;
	public Transform[] cars;
	public float speed = 2.5f;
	int carIndex;
	public int[] prices;
	public GameObject unlockbtn;
	int currCarPrice;
	public Text price;
	public Text TotalEarning;
	public GameObject selectbtn;
	public GameObject cashDialog;
	public Slider topspeed;
	public Slider handling;
	public Slider suspension;
	public Animator anim;
	public AudioSource aud;
	public AudioClip clp;


	// Use this for initialization
	void Start () {
		// Once this is set, MainMenuScript no longer opens its settings dialog on start.
		PlayerPrefs.SetInt ("FirstTime", 1);
		topspeed.value = 35;
		handling.value = 40;
		suspension.value =30;
	}
	
	// Update is called once per frame
	void Update () {
		TotalEarning.text = PlayerPrefs.GetInt ("TotalEarning").ToString ();
		if (carIndex < 0) {
			carIndex = cars.Length - 1;
			// Wrapping from the first car to the last adds Length²·4; with 5 cars, Back took 20
			// and this adds 100, matching four Next steps of 20.
			topspeed.value += cars.Length * cars.Length*4;
			handling.value += cars.Length * cars.Length*4;
			suspension.value += cars.Length * cars.Length*4;
		}
		if (carIndex == cars.Length) {
			carIndex = 0;
			topspeed.value = 35;
			handling.value = 40;
			suspension.value =30;
		}
		// Moves a fixed fraction of the remaining gap each frame; at 60 fps with speed 2.5 that is
		// about 4%.
		cam.position = Vector3.Lerp (cam.position, cars [carIndex].position, Time.deltaTime * speed);

		currCarPrice = prices [carIndex];

		// An unsaved key reads 0, so car 0 counts as owned even when it has a price.
		if (currCarPrice == 0 ||PlayerPrefs.GetInt("Unlocked" + carIndex) ==carIndex) {
			price.text = "Mine";
		} else {
			price.text = currCarPrice.ToString();
		}

		// An unlock is stored as "Unlocked"+carIndex = carIndex. A price of 0 also counts as owned.
		if (currCarPrice == 0 || PlayerPrefs.GetInt("Unlocked" + carIndex) ==carIndex) {
			unlockbtn.SetActive (false);
			selectbtn.SetActive (true);
		} else {
			unlockbtn.SetActive (true);
			selectbtn.SetActive (false);
		}
	}

	public void Next(){
		aud.PlayOneShot (clp);
		carIndex++;
		topspeed.value += cars.Length*4;
		handling.value += cars.Length*4;
		suspension.value += cars.Length*4;

	}

	public void Back(){
		aud.PlayOneShot (clp);
		carIndex--;
		topspeed.value-= cars.Length*4;
		handling.value -= cars.Length*4;
		suspension.value -= cars.Length*4;
	}

	public void Unlock(){
		aud.PlayOneShot (clp);
		// The total must be at least the price. A smaller total opens the cash dialog instead.
		if (PlayerPrefs.GetInt ("TotalEarning") >= currCarPrice) {
			
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") - currCarPrice);
			PlayerPrefs.SetInt ("Unlocked" + carIndex, carIndex);
		} else {
			anim.SetBool ("NoExit", false);
			anim.SetBool ("Exit", true);
		}
	}

	public void Ok(){
		aud.PlayOneShot (clp);
		anim.SetBool ("Exit", false);
		anim.SetBool ("NoExit", true);
	}

	public void Select(){
		aud.PlayOneShot (clp);
		// InGameUI.Awake activates Cars at this index, so both car lists must share one order.
		PlayerPrefs.SetInt ("SelectedCar", carIndex);
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void PreviousLevel(){
		aud.PlayOneShot (clp);
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
