using UnityEngine;

namespace AnimationOrTween {
	/// <summary>
	/// Reverse and Forward take opposite signs around Toggle at 0.
	/// </summary>
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1, }
}

/// <summary>
/// Only SCREEN_PX has an explicit value; the rest number on from 0 in declaration order, so
/// reordering them changes their values.
/// </summary>
public enum TouchCoordSys {
	SCREEN_PX = 0,
	// Non-resolution independent screen units
	SCREEN_NORMALIZED,
	// 0-1 screen units, where (0,0) is lower-left and (1,1) is upper-right
	SCREEN_CM,
	// screen units in centimeters
	SCREEN_INCH,
	// screen units in inches

	LOCAL_PX,
	// local px units
	LOCAL_NORMALIZED,
	// 0-1 units within the querying coordinate system's AABB, where (0,0) is lower-left and (1,1) is upper-right
	LOCAL_CM,
	// local cm units
	LOCAL_INCH,
	// local inch units
}
