/*
 * Turns cam by touch drag. A moving touch's offset from where it began, times frame time, rotSpeed
 * and dir, is added to yaw and roll; roll is clamped to ±20 degrees and pitch is forced to 0.
 */
using UnityEngine;

public class Swiper : MonoBehaviour
{
	Touch initTouch = new Touch ();
	public float rotSpeed = 0.5f;
	float rotz;
	float roty;
	Vector3 originRot;
	public float dir = -1;
	public GameObject cam;

	// Use this for initialization
	void Start ()
	{
		originRot = cam.transform.eulerAngles;
		rotz = originRot.z;
		roty = originRot.y;
	}
	
	void Update ()
	{
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				initTouch = touch;
			} else if (touch.phase == TouchPhase.Moved) {
				// The offset is measured from the touch start, so holding still mid-drag keeps
				// turning.
				float deltaX = initTouch.position.x - touch.position.x;
				float deltaY = initTouch.position.y - touch.position.y;
				rotz -= deltaY * Time.deltaTime * rotSpeed*dir;
				roty += deltaX * Time.deltaTime * rotSpeed*dir;
				rotz = Mathf.Clamp (rotz, -20, 20);
				cam.transform.eulerAngles = new Vector3 (0, roty, rotz);
			} else if (touch.phase == TouchPhase.Ended) {
				initTouch = new Touch ();
			}
		}

	
	}
}
