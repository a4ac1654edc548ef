using UnityEngine;

/// <summary>
/// The fire of a fire-truck level. Each water particle that hits it lowers fireHealth; at 0 it
/// stops burning and the truck's level completes.
/// </summary>
public class FireScript : MonoBehaviour {

	public static bool paused;
	public static float fireHealth;
	public float startHealth = 2000f;
	public float waterDamage = 10f;
	public CanControlScript truck;
	bool putOut;

	// Use this for initialization
	void Start () {
		fireHealth = startHealth;
		paused = false;
		putOut = false;
	}

	// Update is called once per frame
	void Update () {
		audio.mute = paused;
	}

	void OnParticleCollision (GameObject other) {
		if (putOut) {
			return;
		}
		fireHealth -= waterDamage;
		if (fireHealth <= 0) {
			fireHealth = 0;
			putOut = true;
			particleEmitter.emit = false;
			truck.level_complete();
		}
	}
}
