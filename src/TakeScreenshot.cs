/*
 * Return saves a 6× size screenshot under the first unused screenshotN.png name above the current
 * count.
 */
using System.IO;
using UnityEngine;

public class TakeScreenshot
:
MonoBehaviour {
	int screenshotCount = 0;
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Return)) {
			string filename;
			do {
				screenshotCount++;
				filename = "screenshot"+screenshotCount+".png";
			} while (File.Exists(filename));
			Application.CaptureScreenshot(filename,6);
		}
	}
}
