/*
 * Moves the object forward at 20 units per second playing "run" and always turns toward point1.
 * Touching a collider tagged "point" plays the audio and switches to the shooting animation.
 */
using UnityEngine;

public class movescript : MonoBehaviour {
		
	
	public  Transform point1;
	/// <summary>
	/// Static, so playanim and play_anim_main read these flags to choose their own animations.
	/// </summary>
	public  static bool run=false;
	public  static bool fire =false;
	
	
	void Start ()
	{
		run = true;
		fire =false;
	
		}
	
	void Update () {
		if (run) {
			
			this.gameObject.transform.Translate(Vector3.forward * 20 * Time.deltaTime);
			
			this.gameObject.animation.Play("run");
	
		}
		else if (fire) 
		{
			
			this.gameObject.animation.Play("shoot_SRife");
			
		}
		
		transform.rotation = Quaternion.Slerp (transform.rotation,
		                                       Quaternion.LookRotation (point1.position - transform.position), 2 * Time.deltaTime);
	}
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag =="point") {
			GetComponent<AudioSource>().Play();
			run=false;
			fire=true;
		}
	}
}
