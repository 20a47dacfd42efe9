using UnityEngine;

public class LookAtTarget
:
MonoBehaviour {
	Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// With no object tagged Parking, the last orientation is kept.
		if (GameObject.FindGameObjectWithTag ("Parking") != null) {
			target = GameObject.FindGameObjectWithTag ("Parking").transform;
			gameObject.transform.LookAt (target);
		}

	}
}
