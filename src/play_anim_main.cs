using UnityEngine;

public class play_anim_main : MonoBehaviour {
	bool playonce = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
				
				if (movescript.run) {
						animation.Play ("talking_main");
				} else if (movescript.fire && playonce) {
						Invoke ("death", 1);
						playonce = false;
				}
		
				
		
	}

	void death ()
	{
		animation.Play ("death_main");
	}
}
