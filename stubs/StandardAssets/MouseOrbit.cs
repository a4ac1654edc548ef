// Stand-in for the Standard Assets' MouseOrbit camera script: keeps its camera distance from the target and turns it around the target as the mouse moves with button 0 held.
using UnityEngine;

public class MouseOrbit : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	float x, y;
	Vector3 lastMouse;
	bool held;

	void Update () {
		if (!target) {
			return;
		}
		if (Input.GetMouseButton(0)) {
			if (held) {
				x += (Input.mousePosition.x - lastMouse.x) * 0.25f;
				y = Mathf.Clamp(y - (Input.mousePosition.y - lastMouse.y) * 0.12f, -20, 80);
			}
			lastMouse = Input.mousePosition;
		}
		held = Input.GetMouseButton(0);
		transform.rotation = Quaternion.Euler(y, x, 0);
		transform.position = transform.rotation * new Vector3(0, 0, -distance) + target.position;
	}
}
