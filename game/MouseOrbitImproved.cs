using UnityEngine;

/*
 * This orbit script allows you to zoom with a limit, and orbit with interpolation if you want!
 */

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbitImproved : MonoBehaviour {
	
	public Transform target;
	public float distance = 5.0f;
	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	
	public float distanceMin = .5f;
	public float distanceMax = 15f;
	
	private Rigidbody rigidbody;
	
	float x = 0.0f;
	float y = 0.0f;
	
	// Use this for initialization
	void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;

		rigidbody = GetComponent<Rigidbody>();
		
		// Make the rigid body not change rotation
		if (rigidbody != null)
		{
			rigidbody.freezeRotation = true;
		}
	}
	
	void LateUpdate () {
		if (target) {

			if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer)
			{
				// Only single-finger drags orbit the camera. Multi-touch input is ignored.
				if(Input.touchCount==1)
				{
					Touch touch = Input.GetTouch(0);

					if (touch.phase == TouchPhase.Moved)
					{
						// Integer division sets the threshold. On a 1080-pixel-high screen, only
						// touches above y = 360 rotate the camera.
						if (Input.GetTouch(0).position.y > Screen.height / 3)
						{
							// Horizontal speed grows with distance, so a far camera sweeps as
							// quickly as a near one.
							x += Input.GetAxis ("Mouse X") * xSpeed * distance * 0.02f;
							y -= Input.GetAxis ("Mouse Y") * ySpeed  * 0.02f;
						}
					}

					if (touch.phase == TouchPhase.Stationary)
					{
						x=x;
						y=y;
					}
				}
			}
			else
			{
				x += Input.GetAxis ("Mouse X") * xSpeed * distance * 0.02f;
				y -= Input.GetAxis ("Mouse Y") * ySpeed  * 0.02f;
			}

			y = ClampAngle(y, yMinLimit, yMaxLimit);
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			// Scroll zoom is clamped to distanceMin..distanceMax each frame, which also re-clamps
			// any change made by the occlusion pull-in below.
			distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
			
			RaycastHit hit;
			// When something blocks the line from target to camera, the camera is pulled in to
			// the hit. For example, distance 10 with a hit at 3 gives 3.
			if (Physics.Linecast (target.position, transform.position, out hit))
			{
				distance =hit.distance;
			}
			Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
			Vector3 position = rotation * negDistance + target.position;
			
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	/// <summary>
	/// Wraps the angle by 360 once, then clamps it. For example, 370 becomes 10, which stays 10
	/// within -20..80.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) {
		if (angle < -360F)
			angle += 360F;
		if (angle > 360F)
			angle -= 360F;
		return Mathf.Clamp(angle, min, max);
	}
}
