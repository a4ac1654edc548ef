using UnityEngine;

public class cam_rotat : MonoBehaviour {

	public Transform point1;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.gameObject.transform.Rotate(new Vector3(0, Time.smoothDeltaTime *2, 0));
		this.gameObject.transform.Translate(Time.smoothDeltaTime *1,0, 0 );
		
		// LookAt runs last and overrides the rotation, aiming 4 units above point1.
		transform.LookAt(point1.position +new Vector3(0,4,0));	
	}
}
