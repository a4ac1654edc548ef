using UnityEngine;

public class deactivate : MonoBehaviour {
	
	public  GameObject camera;
	
	// Use this for initialization
	void Start ()
	{
		// Turns the assigned camera off once, when this component starts.
		camera.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
