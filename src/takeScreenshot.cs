/*
 * P toggles pause by setting Time.timeScale to 0 or 1. While F is held, each frame saves a
 * double-resolution screenshot named from a PlayerPrefs counter and then increments it.
 */
using UnityEngine;


public class takeScreenshot : MonoBehaviour {
	int i;
	 bool pause ;
	// Use this for initialization
	void Start () {
		pause = false;
				// A missing key reads as 0, so the first file is Screenshot1.png and the counter
				// becomes 2.
				if (PlayerPrefs.GetInt ("Screen") == 0) {
						PlayerPrefs.SetInt ("Screen", 1);
				}
	}
	
	// Update is called once per frame
	void Update () {

				if (Input.GetKeyDown (KeyCode.P)) {
						if (!pause) {
							pause =true;
								Time.timeScale = 0;
								
						} else {
								pause =false;
								Time.timeScale = 1;

						}

				}


				if (Input.GetKey (KeyCode.F)) {
						Application.CaptureScreenshot ("Screenshot" + PlayerPrefs.GetInt ("Screen") + ".png", 2);
						print ("Screen = " + PlayerPrefs.GetInt ("Screen"));
			
						PlayerPrefs.SetInt ("Screen", PlayerPrefs.GetInt ("Screen") + 1);

				}



		


		
	}
}
