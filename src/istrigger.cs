using UnityEngine;

public class istrigger : MonoBehaviour {
	public GameObject ragdol;
	public GameObject normal;
	public GameObject cam1;
	public GameObject cam2;
	
	// Use this for initialization
	void Start () {
		// Resets timeScale to 1, because takeScreenshot's pause can leave it at 0.
		Time.timeScale = 1;
		cam1.SetActive (true);
		cam2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any collision swaps the normal model for the ragdoll and switches to cam2.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		ragdol.SetActive (true);
		normal.SetActive (false);
		cam1.SetActive (false);
		cam2.SetActive (true);
	}
}
