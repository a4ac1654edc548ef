using UnityEngine;

public class anim_script : MonoBehaviour
{
		public Transform point1;
		Animator anim;
	
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
	
				this.gameObject.transform.Translate(Vector3.forward * 3 * Time.deltaTime);

				// The slerp factor 2*deltaTime eases the heading toward point1 instead of
				// snapping, while forward motion runs at 3 units per second.
				transform.rotation = Quaternion.Slerp (transform.rotation,
				                                       Quaternion.LookRotation (point1.position - transform.position), 2 * Time.deltaTime);

		}
}
