/*
 * Delegate type mapping raw x, y and lower and upper dead zones to a vector.
 */
using UnityEngine;


namespace InControl
{
	public delegate Vector2 DeadZoneFunc( float x, float y, float lowerDeadZone, float upperDeadZone );
}
