/*
 * Detects parking for the car it sits on. Each frame it reads forward alignment with the object
 * tagged Parking and casts a 2-unit ray along local down. Over a Parking collider with close
 * alignment a fill image drains; at zero the car freezes, 500 points are added, and either the
 * objective dialog opens or, after the last spot, InGameUI's success dialog. ObjectiveOK then
 * resumes the car and enables the next spot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ParkingScript
:
MonoBehaviour {

	public RaycastHit hit;

	public GameObject parkingfill;

	public GameObject carcanvas;
	public Animator anim;
	GameObject parking;
	public GameObject[] parkings;
	GameObject parkingarea;
	int parkedCount;
	float dot;

	public AudioSource aud;
	public AudioClip clp;
	public AudioClip diamond;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GameObject.FindGameObjectWithTag ("Parking") != null) {
			parkingarea = GameObject.FindGameObjectWithTag ("Parking");
			// For unit forward vectors the dot is the cosine of the angle between them, so above
			// 0.98 means within about 11.5 degrees.
			dot = Vector3.Dot (transform.forward, parkingarea.transform.forward);

		}
		Vector3 up = transform.TransformDirection (Vector3.up);
		Debug.DrawRay (transform.position, -up * 2, Color.green);
		if (Physics.Raycast (transform.position,-up, out hit, 2)) {
			if (hit.collider.tag == "Parking" && dot > 0.98f)
			{ 
				parking	= hit.collider.gameObject;
				parkingfill.SetActive(true);
				// fillAmount is clamped to 0..1, so after about 53 frames it lands exactly on 0
				// and the equality below fires; higher frame rates empty it sooner.
				parkingfill.GetComponent<Image>().fillAmount -= 0.019f;
				if(parkingfill.GetComponent<Image>().fillAmount == 0){
					GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().ParkScore();
					Park();
					// With three spots, parks one and two open the objective dialog, while the
					// third makes parkedCount 3 and skips it.
					if(parkedCount < parkings.Length){
					
					GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DeActiveAll(false);
						carcanvas.SetActive(false);
					// Stops the ray from hitting this spot again, so the award does not repeat
					// next frame.
					hit.collider.enabled = false;
					anim.SetBool("NoExit",false);
					anim.SetBool("Exit",true);
					
					}

					// parkedCount was just incremented by Park, so equality means the last spot has
					// been filled.
					if(parkedCount == parkings.Length){
						
						hit.collider.enabled = false;
						carcanvas.SetActive(false);
						GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DiaLogSuccess();
					
					}

				}
			} else {
			// Any other surface refills the meter and restarts the wait; with nothing under the
			// ray, the fill keeps its value.
			parkingfill.SetActive(false);
				parkingfill.GetComponent<Image>().fillAmount = 1f;

			}

		}

	
	}

	public void Park(){
		gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		if (parkedCount < parkings.Length) {
			parkedCount++;
		}
	}

	public void ObjectiveOK(){
		GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().DeActiveAll(true);
		aud.PlayOneShot (clp);
		// Activates the next spot, using parkedCount after Park has incremented it.
		if (parkings[parkedCount] != null) {
			parkings [parkedCount].SetActive (true);
		}
		carcanvas.SetActive (true);
		anim.SetBool ("Exit", false);
		anim.SetBool ("NoExit", true);
		gameObject.GetComponent<Rigidbody> ().isKinematic = false;
		Destroy (parking);
		
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bonus") {
			aud.PlayOneShot (diamond);
			
			Destroy (other.gameObject);
			GameObject.FindGameObjectWithTag("GameUI").GetComponent<InGameUI>().ScorePlus();
		}
	}

}
