// Stand-in for the on-screen steering wheel plug-in: the host sets its angle; the value is that
// angle over its largest angle, clamped to -1..1.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
	public float angle, maximumSteeringAngle = 200f;

	public float GetClampedValue() { return Mathf.Clamp(angle / maximumSteeringAngle, -1f, 1f); }
}
