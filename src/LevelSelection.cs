/*
 * Level-select screen. On entry it resets adcount and shows an AdMob interstitial, then unlocks
 * buttons 0 through the stored unlockLevel by making them interactable and destroying the Image on
 * each one's first child. Leaving preloads an interstitial first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public GameObject loading;
	public int totalLevels;
	private int lockedlevels;
	public Button[] levels;
	private int unlockedlevels;

	public AudioSource aud;
	public AudioClip clp;
	// Use this for initialization
	void Start () {
		GameManager.Instance.adcount = 0;
		ShowAds.Instance.ShowAdmobInterstitial ();

		// Caps the value at totalLevels; an unlockLevel of 3 enables four buttons, indices 0 to 3.
		if (PlayerPrefs.GetInt ("unlockLevel") <= totalLevels) {
			unlockedlevels = PlayerPrefs.GetInt ("unlockLevel");

		} else {
			unlockedlevels = totalLevels;
		}




		for (int i = 0; i < levels.Length; i++) {
			if (i <= unlockedlevels) {
				levels [i].interactable = true;
				Destroy (levels [i].transform.GetChild (0).GetComponent<Image> ());

			} 
}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenLevel(int level){
		aud.PlayOneShot (clp);
		loading.SetActive (true);
		ShowAds.Instance.InitializeAdmobInterstitial ();
		Application.LoadLevel (level);
	}

	public void Back(){
		aud.PlayOneShot (clp);
		ShowAds.Instance.InitializeAdmobInterstitial ();
		Application.LoadLevel (Application.loadedLevel - 1);
	}
}
