/*
 * Each frame this points the SmoothFollow and MouseOrbit components on this object at target using
 * dist. The C key cycles cameraChangeCount through 0, 1 and 2, which enables follow only, orbit
 * only, or neither.
 */
using UnityEngine;

public class CamManager : MonoBehaviour {
	private SmoothFollow cameraScript;
	private MouseOrbit orbitScript;
	public int cameraChangeCount;
	public GameObject target;
	public float dist =10 ;

	// Use this for initialization
	void Start () {

		cameraScript = GetComponent<SmoothFollow>();
		orbitScript = GetComponent<MouseOrbit>();
	
	}
	
	// Update is called once per frame
	void Update () {
		cameraScript.target = target.transform;
		cameraScript.distance = dist;
		// Height is a third of the distance, so the default dist of 10 gives a height of about
		// 3.33.
		cameraScript.height = dist/3;
		orbitScript.target = target.transform;
		orbitScript.distance= dist;

		if (Input.GetKeyDown (KeyCode.C)) {
				cameraChangeCount++;
				if(cameraChangeCount == 3)
				{
					cameraChangeCount = 0;
				}
		}

		switch (cameraChangeCount) {
			case 0:
					orbitScript.enabled = false;
					cameraScript.enabled = true;
					break;
			case 1:
					orbitScript.enabled = true;
					cameraScript.enabled = false;
					break;
			case 2:
					orbitScript.enabled = false;
					cameraScript.enabled = false;
					break;

		}


	}//update
}//class
