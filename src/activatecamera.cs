using UnityEngine;

/// <summary>
/// Enables the assigned camera once, when this component starts.
/// </summary>
public class activatecamera : MonoBehaviour {
	
	public  GameObject camera;

	// Use this for initialization
	void Start ()
	{
		camera.SetActive (true);

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


}
