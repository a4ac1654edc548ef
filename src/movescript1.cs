/*
 * Each frame, plays "run" at 1.5 times speed while moving forward five units per second. Car
 * starts inactive and is activated on touching a collider tagged "enemy".
 */
using UnityEngine;

public class movescript1 : MonoBehaviour {
	
	
	public  Transform point1;
	public  static bool run=false;
	public  static bool fire =false;
	public  GameObject Car;

	
	void Start ()
	{
	Car.SetActive(false);
		
	}
	
	void Update () {
		

			
			this.gameObject.animation["run"].speed= 1.5f;
			this.gameObject.animation.Play("run");
			
			this.gameObject.transform.Translate(Vector3.forward * 5 * Time.deltaTime);
			
		
		
		
		
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="enemy")
		{
			Car.SetActive(true);
		}
		
		
	}
}
