/*
 * Main menu. Each start writes the steering scheme to PlayerPrefs and opens the settings dialog
 * unless FirstTime is 1, which VehicleSelection sets. Escape opens the exit dialog, and the other
 * buttons toggle dialogs, quit, go to the next scene or store a control scheme.
 */
using UnityEngine;

public class MainMenuScript
	:
	MonoBehaviour {

	public GameObject ExitDailog;
	public Animator anim;
	public Animator anim2;

	public AudioSource aud;
	public AudioClip clp;
	// Use this for initialization
	void Start () {
		// This runs on every menu load, so a tilt or buttons choice from an earlier visit is reset
		// to steering.
		PlayerPrefs.SetInt ("MobileControll", 1);
		PlayerPrefs.SetInt ("TiltCont", 0);
		PlayerPrefs.SetInt ("Steeringcont", 1);

		if (PlayerPrefs.GetInt ("FirstTime") != 1) {
			anim2.SetBool ("NoExit", false);
			anim2.SetBool ("Exit", true);
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Only opens the exit dialog; YesBtn quits and NoBtn plays the reverse pair.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			aud.PlayOneShot (clp);
			anim.SetBool ("NoExit", false);
			anim.SetBool ("Exit", true);
		}
	}

	public void Play(){
		Application.LoadLevel (Application.loadedLevel + 1);
		aud.PlayOneShot (clp);
	}

	public void More(){
		aud.PlayOneShot (clp);
	}
	public void YesBtn ()
	{
		Application.Quit ();
		aud.PlayOneShot (clp);
	}

	public void NoBtn()
	{
		anim.SetBool ("Exit", false);
		anim.SetBool ("NoExit", true);
		aud.PlayOneShot (clp);
	}

	public void SettingBtn()
	{
		anim2.SetBool ("NoExit", false);
		anim2.SetBool ("Exit", true);
		aud.PlayOneShot (clp);
	}

	public void SettingClose()
	{
		anim2.SetBool ("Exit", false);
		anim2.SetBool ("NoExit", true);
		aud.PlayOneShot (clp);
	}

	public void Tilt(){
		PlayerPrefs.SetInt ("MobileControll", 1);
		PlayerPrefs.SetInt ("TiltCont", 1);
		PlayerPrefs.SetInt ("Steeringcont", 0);
		aud.PlayOneShot (clp);
	}
	public void Steering(){
		PlayerPrefs.SetInt ("MobileControll", 1);
		PlayerPrefs.SetInt ("TiltCont", 0);
		PlayerPrefs.SetInt ("Steeringcont", 1);
		aud.PlayOneShot (clp);
	}
	/// <summary>
	/// Both flags at 0 selects buttons; MobileControll is 1 in all three schemes.
	/// </summary>
	public void Buttons(){
		PlayerPrefs.SetInt ("MobileControll", 1);
		PlayerPrefs.SetInt ("TiltCont", 0);
		PlayerPrefs.SetInt ("Steeringcont",0);
		aud.PlayOneShot (clp);
	}



}
