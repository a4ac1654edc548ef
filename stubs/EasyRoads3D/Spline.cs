// Stand-in for the EasyRoads3D spline scripts: while enabled, the controller hands its nodes (the children of SplineRoot) to the interpolator, which carries the object through them over Duration.
using System.Linq;
using UnityEngine;

namespace EasyRoads3D {

	public class SplineController : MonoBehaviour {
		public GameObject SplineRoot;
		public float Duration = 10;
		public eOrientationMode OrientationMode = eOrientationMode.NODE;
		public eWrapMode WrapMode = eWrapMode.ONCE;
		public eEndPointsMode EndPointsMode = eEndPointsMode.AUTO;
		public OnEndCallback OnEnd;

		void Start () {
			GetComponent<SplineInterpolator>().StartInterpolation(SplineRoot.transform.children.ToArray(), Duration, OrientationMode, WrapMode, EndPointsMode, OnEnd);
		}
	}

	public class SplineInterpolator : MonoBehaviour {
		Transform[] nodes;
		float duration, elapsed;
		eOrientationMode orientation;
		eWrapMode wrap;
		eEndPointsMode endPoints;
		OnEndCallback onEnd;

		public void StartInterpolation (Transform[] nodes, float duration, eOrientationMode orientation, eWrapMode wrap, eEndPointsMode endPoints, OnEndCallback onEnd) {
			this.nodes = nodes;
			this.duration = duration;
			this.orientation = orientation;
			this.wrap = wrap;
			this.endPoints = endPoints;
			this.onEnd = onEnd;
			elapsed = 0;
		}

		// AUTO runs from the first node to the last, AUTOCLOSED back round to the first, and
		// EXPLICIT keeps the first and last nodes as control points only.
		Transform Node (int i) {
			int n = nodes.Length;
			if (endPoints == eEndPointsMode.AUTOCLOSED) {
				return nodes[(i % n + n) % n];
			}
			if (endPoints == eEndPointsMode.EXPLICIT) {
				i++;
			}
			return nodes[System.Math.Max(0, System.Math.Min(i, n - 1))];
		}

		void Update () {
			if (nodes == null || nodes.Length == 0) {
				return;
			}
			int segments = System.Math.Max(1, endPoints == eEndPointsMode.AUTOCLOSED ? nodes.Length : endPoints == eEndPointsMode.EXPLICIT ? nodes.Length - 3 : nodes.Length - 1);
			elapsed += Time.deltaTime;
			bool end = elapsed >= duration;
			if (end && wrap == eWrapMode.LOOP) {
				elapsed %= duration;
				end = false;
			}
			float t = Mathf.Clamp01(elapsed / duration) * segments;
			int s = t >= segments ? segments - 1 : (int)t;
			float u = t - s;
			Vector3 p0 = Node(s - 1).position, p1 = Node(s).position, p2 = Node(s + 1).position, p3 = Node(s + 2).position;
			// Catmull-Rom through p1 and p2.
			transform.position = 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
			if (orientation == eOrientationMode.NODE) {
				transform.rotation = Quaternion.Slerp(Node(s).rotation, Node(s + 1).rotation, u);
			} else {
				transform.rotation = Quaternion.LookRotation((p2 - p0) * (1 - u) + (p3 - p1) * u);
			}
			if (end) {
				nodes = null;
				if (onEnd != null) {
					onEnd();
				}
			}
		}
	}
}
