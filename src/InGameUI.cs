/*
 * Runs one level's clock and outcome. While the static flags say the run is started, unpaused and
 * not over, Update counts TotalGameTime down. The run ends through the damage, time-up or success
 * dialog, and each end path checks that same guard, so only the first outcome counts. Every end
 * bumps GameManager.Instance.adcount through showAdAction, and the scene buttons preload an AdMob
 * interstitial on even counts.
 */
using UnityEngine;
using UnityEngine.UI;
public class InGameUI
:
MonoBehaviour {


	private AudioSource audi;

	public int Score;
	public GameObject[] Cars ;
	/// <summary>
	/// These are static, so they keep their values across scene loads. Awake clears the first two,
	/// and isGameStart is set true only by StartOk or BtnResume.
	/// </summary>
	public static bool isGameOver;
	public static bool isGamePaused;
	public static bool isGameStart;
	public GameObject[] UIExtras;
	public float TotalGameTime;
	private float TimeTaken;
	int TotalTime;
	int TotalRtime;
	public Text TimeRemaining;
	public GameObject loading;
	public Animator Pauseanim;
	public Animator timeupAnim;
	public Animator damegedanim;
	public Animator sucessDiaAnim;
	public Animator startDiaanim;
	public GameObject starl;
	public GameObject starm;
	public GameObject starr;

	int scoreCounter;
	/// <summary>
	/// Stars light when scoreCounter equals targetScore minus 900, 600 and 300; with 1500 that is
	/// 600, 900 and 1200.
	/// </summary>
	public int targetScore;
	bool Success;
	public Text LevelScore;
	public GameObject rcccan;
	public AudioSource aud;
	public AudioClip clp;
	public AudioClip typer;
	public AudioClip star;
	public AudioClip failure;
	public AudioClip success;
	// Use this for initialization
	void Awake () {
		audi = gameObject.GetComponent<AudioSource> ();
		// Activates the car whose index matches SelectedCar, saved by VehicleSelection.Select;
		// other cars keep their scene state.
		for (int i=0; i <= Cars.Length; i++) {
			if (i == PlayerPrefs.GetInt ("SelectedCar")) {
				Cars [i].SetActive (true);
			}
		}

		// Exit true with NoExit false brings a dialog in, and the reverse pair dismisses it, as
		// StartOk does for this start dialog.
		startDiaanim.SetBool ("NoExit", false);
		startDiaanim.SetBool ("Exit", true);
		Success = false;

		isGameOver = isGamePaused =  false;
		scoreCounter = 0;
	}
	void Start(){
		// Hides UIExtras 0.3 s in, so the HUD is off while the start dialog shows. Invoke uses the
		// method name, so renaming Deactive breaks it.
		Invoke ("Deactive", 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		
		LevelScore.text = scoreCounter.ToString ();
		if (isGameOver == false && isGamePaused == false && isGameStart == true) {
			TotalGameTime -= Time.deltaTime;
			TimeTaken += Time.deltaTime;
			// Casting truncates toward zero, so at -0.3 s the label still reads 0 while the check
			// below ends the run.
			TotalTime = (int)TotalGameTime;
			TotalRtime = (int)TimeTaken;
			TimeRemaining.text = TotalTime.ToString ();
			if (TotalGameTime < 0) {
				DiaTimeUp ();
			}
		}
		if(Success == true){
			// Queues another LevelRate 2 s out on every frame while Success is true, so the tally
			// starts 2 s after success and then advances about once per frame.
			Invoke ("LevelRate", 2f);
		
		}
	
	}

	public void DeActiveAll(bool isActive){
		foreach(GameObject b in UIExtras){
			b.SetActive (isActive);
		}
	}

	
	public void DiaDamaged(){
		if (isGameOver == false && isGamePaused == false && isGameStart == true) {
			isGameOver = true;
			isGameStart = false;
			aud.PlayOneShot (failure);
			damegedanim.SetBool ("NoExit", false);
			damegedanim.SetBool ("Exit", true);
			DeActiveAll (false);
			showAdAction ();
		}
	}

	public void DiaTimeUp(){
		if (isGameOver == false && isGamePaused == false && isGameStart == true) {
			isGameOver= true;
			aud.PlayOneShot (failure);
			isGameStart = false;
			timeupAnim.SetBool ("NoExit", false);
			timeupAnim.SetBool ("Exit", true);
			DeActiveAll (false);
			showAdAction ();
		}
	}

	public void DiaLogSuccess(){
		if (isGameOver == false && isGamePaused == false && isGameStart == true) {
			// Stores this scene's build index minus 2 if that is higher; from scene 5 unlockLevel
			// becomes 3, so LevelSelection enables buttons 0 to 3.
			if (PlayerPrefs.GetInt ("unlockLevel") < Application.loadedLevel - 2) {
					PlayerPrefs.SetInt ("unlockLevel", Application.loadedLevel - 2);
			
			}
			aud.PlayOneShot (success);
			Success = true;
			Debug.Log ("hoiii");
			isGameOver = true;
			isGameStart = false;
			sucessDiaAnim.SetBool ("NoExit", false);
			sucessDiaAnim.SetBool ("Exit", true);
			DeActiveAll (false);
			PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + Score);
			showAdAction ();
		}
	}

	public void BtnPause(){
		if (isGameOver == false && isGamePaused == false && isGameStart == true) {
			aud.PlayOneShot (clp);
			Pauseanim.SetBool ("NoExit", false);
			Pauseanim.SetBool ("Exit", true);
			// The freeze comes 2 s after the dialog starts, and BtnResume cancels it if it is
			// still pending.
			Invoke ("TimeScaleZero", 2f);
			isGamePaused = true;
			isGameStart = false;
			DeActiveAll (false);
		}
	}

	public void BtnResume(){
		aud.PlayOneShot (clp);
		Pauseanim.SetBool ("NoExit", true);
		Pauseanim.SetBool ("Exit",false);
		isGamePaused =false;
		isGameStart = true;
		CancelInvoke ("TimeScaleZero");
		Time.timeScale = 1;
		DeActiveAll (true);
	}



	public void BtnRestart(){
		aud.PlayOneShot (clp);
		// timeScale is global and survives the load, so a pause that zeroed it must be undone
		// here.
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
		loading.SetActive (true);

		if (GameManager.Instance.adcount % 2 == 0) {
			Debug.Log ("ad initialized with count:" + GameManager.Instance.adcount);
			ShowAds.Instance.InitializeAdmobInterstitial ();
		}
	}

	public void BtnMenu(){
		aud.PlayOneShot (clp);
		Time.timeScale = 1f;
		Application.LoadLevel (0);
		loading.SetActive (true);

		if (GameManager.Instance.adcount % 2 == 0) {
			Debug.Log ("ad initialized with count:" + GameManager.Instance.adcount);
			ShowAds.Instance.InitializeAdmobInterstitial ();
		}
	}

	public void BtnLevels(){
		Time.timeScale = 1f;
		Application.LoadLevel (2);
		aud.PlayOneShot (clp);
		loading.SetActive (true);
	
		if (GameManager.Instance.adcount % 2 == 0) {
			Debug.Log ("ad initialized with count:" + GameManager.Instance.adcount);
			ShowAds.Instance.InitializeAdmobInterstitial ();
		}
	}

	public void BtnNext(){
		if (Application.loadedLevel != 14) {
			Application.LoadLevel (Application.loadedLevel + 1);
		} else {
			Application.LoadLevel (3);		
		}
		aud.PlayOneShot (clp);
		loading.SetActive (true);
		if (GameManager.Instance.adcount % 2 == 0) {
			Debug.Log ("ad initialized with count:" + GameManager.Instance.adcount);
			ShowAds.Instance.InitializeAdmobInterstitial ();
		}
	}

	public void ScorePlus(){
		Score = Score + 200;
	}
	public void ParkScore(){
		Score = Score + 500;
	}
	public void TimeScaleZero(){
		Time.timeScale = 0f;
	}
	public void ScoreMinus(){
		Score = Score - 200;
	}

	/// <summary>
	/// Each call adds 10 while the count is below Score; with Score 1200 and targetScore 1500 it
	/// takes 120 calls and lights all three stars.
	/// </summary>
	public void LevelRate(){
	
		if (scoreCounter < Score) {
			audi.PlayOneShot (typer);
			scoreCounter = scoreCounter + 10;
			Debug.Log (scoreCounter);
			if (scoreCounter == targetScore - 900) {
				audi.PlayOneShot (star);
				starl.SetActive (true);
			}
			if (scoreCounter == targetScore - 600) {
				starm.SetActive (true);
				audi.PlayOneShot (star);
			
			}
			if (scoreCounter == targetScore - 300) {
				starr.SetActive (true);
				audi.PlayOneShot (star);
			
			}
		}
	}

	public void StartOk(){
		aud.PlayOneShot (clp);
		startDiaanim.SetBool ("NoExit", true);
		startDiaanim.SetBool ("Exit", false);
		isGameStart = true;
		DeActiveAll (true);

	}
	void Deactive(){
		DeActiveAll (false);	
	}

	/// <summary>
	/// Increments first, then picks by parity: a count of 0 becomes 1 and shows Chartboost, and the
	/// next end makes 2 and shows AdMob.
	/// </summary>
	public void showAdAction () {
		GameManager.Instance.adcount++;

		if (GameManager.Instance.adcount % 2 == 0) {
			ShowAds.Instance.ShowAdmobInterstitial ();
		} else {
			ShowAds.Instance.ShowChartboost ();
		}
	}
}
