using UnityEngine;

public class playanim : MonoBehaviour {
	bool playonce = true;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Death plays immediately and only once, unlike the delayed death in play_anim_main.
		if (movescript.run) {
			this.gameObject.animation.Play ("talking");	
		}
		else if (movescript.fire && playonce)
		{
		this.gameObject.animation.Play ("death");	
			playonce=false;
		}
		
		
	}
}
