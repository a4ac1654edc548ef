using UnityEngine;

/// <summary>
/// The mode that will be used to generate the end points of the path.
/// </summary>
public enum eEndPointsMode
{
	/// <summary>
	/// Auto Made it so that the begin operator is the second and the end is the second last.
	/// </summary>
	AUTO,
	/// <summary>
	/// If the path is a closed path.
	/// </summary>
	AUTOCLOSED,
	/// <summary>
	/// The first and last points are defined explicitly.
	/// </summary>
	EXPLICIT
}

/// <summary>
/// This mode defines on which direction the node will be orientated
/// </summary>
public enum eOrientationMode
{
	/// <summary>
	/// Will use the objects rotation to define the node forward.
	/// </summary>
	NODE,
	/// <summary>
	/// Use the tangent of the point in the path as the node own tangent.
	/// </summary>
	TANGENT
}

/// <summary>
/// Chooses whether movement along the path runs a single time or repeats.
/// </summary>
public enum eWrapMode
{
	ONCE,
	LOOP
}
