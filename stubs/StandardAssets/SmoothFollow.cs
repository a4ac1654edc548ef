// Stand-in for the Standard Assets' SmoothFollow camera script: keeps its camera distance behind and height above the target, looking at it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void Update () {
		if (!target) {
			return;
		}
		Quaternion heading = Quaternion.Euler(0, target.rotation.eulerAngles.y, 0);
		transform.position = target.position - heading * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt(target);
	}
}
