/*
 * Switches a follow camera between anchor points kept under a child named "campos" on a vehicle,
 * and can also spin one anchor to give an orbiting view. SetDefaultCamPos must run before anything
 * else, because it stores that "campos" object and every other method and the spin in Update use
 * it. ChangeCam steps through five preset views. ChangeCameraOnReverse saves the current
 * SmoothFollow target, distance and height, and ChangeCameraOnDrive puts them back. All view
 * changes take effect only when the parent of "campos" is tagged Maincar.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class CameraController : MonoBehaviour
{
	public GameObject MainCam;
	GameObject Cameras;
	int cam = 1;
	bool start;
	bool rotate;
	Vector3 compos;
	GameObject lastactivecam;
	float lastdistance, lastheight;
	void Start ()
	{
	}

	

	/// <summary>
	/// The vehicle passed in needs a child named campos whose children are the anchors, in order.
	/// Anchor 0 also becomes the FreeRotateCamera target.
	/// </summary>
	public void SetDefaultCamPos(GameObject obj){
		Cameras=obj.transform.FindChild ("campos").gameObject;
		MainCam.transform.GetComponent<FreeRotateCamera> ().target = Cameras.transform.GetChild (0).transform;
	}

	public void RotateFreely(){
		rotate = true;
	}

	// Update is called once per frame
	void Update ()
	{	if (rotate) {
			Debug.Log ("rotate");
			// Turns anchor 0 around Y at 60 degrees per second, a full circle in 6 seconds.
			// Nothing in this class sets rotate back to false.
			Cameras.transform.GetChild (0).transform.Rotate (new Vector3 (0, Time.deltaTime * 60, 0));
		}

	}

	public void ChangeCameraOnReverse(){
		if (Cameras.transform.parent.tag == "Maincar") {
			// Saves the current follow settings. ChangeCameraOnDrive reads lastactivecam, so this
			// method has to run before it.
			lastactivecam= MainCam.transform.GetComponent<SmoothFollow> ().target.gameObject;
			lastdistance = MainCam.transform.GetComponent<SmoothFollow> ().distance;
			lastheight = MainCam.transform.GetComponent<SmoothFollow> ().height;

			// Anchor 0 is turned 180 degrees so the follow camera views from the opposite side.
			// ChangeCameraOnDrive and view 1 turn it back to 0.
			Cameras.transform.GetChild (0).transform.localRotation = Quaternion.Euler ( 0,180, 0 );
			MainCam.transform.GetComponent<SmoothFollow> ().target = Cameras.transform.GetChild (0).transform;
			MainCam.transform.GetComponent<SmoothFollow> ().distance = 6.0f;
			MainCam.transform.GetComponent<SmoothFollow> ().height = 3f;
		}

	}

	public void ChangeCameraOnDrive(){
		if (Cameras.transform.parent.tag == "Maincar") {
			Cameras.transform.GetChild (0).transform.localRotation = Quaternion.Euler ( 0,0, 0 );

			MainCam.transform.GetComponent<SmoothFollow> ().target = lastactivecam.transform;
			MainCam.transform.GetComponent<SmoothFollow> ().distance = lastdistance;
			MainCam.transform.GetComponent<SmoothFollow> ().height = lastheight;
		}

	}

	public void ChangeCam(){
		// cam starts at 1, so the first press shows view 2 (anchor 1), and after view 5 it wraps
		// back to 1. Views 1 and 5 both use anchor 0, so view 1 has to undo the 180 degree turn
		// that view 5 leaves behind.
		cam++;

		if (cam > 5) {
			cam = 1;
		}


		if (cam == 1) {
			if (Cameras.transform.parent.tag == "Maincar") {
				Cameras.transform.GetChild (0).transform.localRotation = Quaternion.Euler ( 0,0, 0 );
				MainCam.transform.GetComponent<SmoothFollow> ().target = Cameras.transform.GetChild (0).transform;
				MainCam.transform.GetComponent<SmoothFollow> ().distance = 8.0f;
				MainCam.transform.GetComponent<SmoothFollow> ().height = 3f;
			}
		}else   if (cam == 2) {
			if (Cameras.transform.parent.tag == "Maincar") {
				MainCam.transform.GetComponent<SmoothFollow> ().target = Cameras.transform.GetChild (1).transform;
				MainCam.transform.GetComponent<SmoothFollow> ().distance = 1.9f;
				MainCam.transform.GetComponent<SmoothFollow> ().height = 0.5f;
			}
		} else   if (cam == 3) {
			if (Cameras.transform.parent.tag == "Maincar") {
				MainCam.transform.GetComponent<SmoothFollow> ().target = Cameras.transform.GetChild (2).transform;
				MainCam.transform.GetComponent<SmoothFollow> ().distance = 5f;
				MainCam.transform.GetComponent<SmoothFollow> ().height = 2f;
			}
		} else   if (cam == 4) {
			if (Cameras.transform.parent.tag == "Maincar") {
				MainCam.transform.GetComponent<SmoothFollow> ().target = Cameras.transform.GetChild (3).transform;
				MainCam.transform.GetComponent<SmoothFollow> ().distance = 5f;
				MainCam.transform.GetComponent<SmoothFollow> ().height = 2f;
			}

		} else   if (cam == 5) {
			if (Cameras.transform.parent.tag == "Maincar") {
				Cameras.transform.GetChild (0).transform.localRotation = Quaternion.Euler ( 0,180, 0 );
				MainCam.transform.GetComponent<SmoothFollow> ().target = Cameras.transform.GetChild (0).transform;
				MainCam.transform.GetComponent<SmoothFollow> ().distance = 6.0f;
				MainCam.transform.GetComponent<SmoothFollow> ().height = 3f;
			}
		}

	}
}
