using UnityEngine;

/// <summary>
/// Turns a wheel about its axle by how far it moved since the last frame.
/// </summary>
public class wheelRotation : MonoBehaviour {

	public float radius = 0.5f;
	Vector3 lastpos;

	void Start () {
		lastpos = transform.position;
	}

	void Update () {
		Vector3 moved = transform.position - lastpos;
		lastpos = transform.position;
		transform.Rotate (Vector3.Dot (moved, transform.parent.forward) / radius * Mathf.Rad2Deg, 0, 0);
	}
}
