using UnityEngine;

public class ArrowDirection : MonoBehaviour {

	public Transform[] target;
	public float rotationSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The PlayerPrefs "objectives" value indexes target, so it must stay below target.Length.
		// The turn per frame scales with rotationSpeed times deltaTime.
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (target [PlayerPrefs.GetInt("objectives")].position - transform.position), rotationSpeed * Time.deltaTime);
	}
}
