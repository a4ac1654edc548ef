using UnityEngine;

/// <summary>
/// Walks its passenger through the points while enabled, facing the way it goes, and hides the
/// passenger at the last point.
/// </summary>
public class PatrolMecScript : MonoBehaviour {

	public Transform[] points;
	public float speed = 1.5f;
	int next;

	// Update is called once per frame
	void Update () {
		Vector3 way = points[next].position - transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude <= step) {
			transform.position = points[next].position;
			next++;
			if (next == points.Length) {
				gameObject.SetActive(false);
			}
			return;
		}
		transform.rotation = Quaternion.LookRotation(way);
		transform.position = transform.position + way.normalized * step;
	}
}
