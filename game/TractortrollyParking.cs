/*
 * Ends the parking level when the vehicle's trigger touches an object tagged "park". It stops the
 * trolley wheel spin, pauses the rigidbody and sets the camera to rotate freely. A coroutine then
 * hides the controls, silences the vehicle audio and calls LevelComp seven seconds later.
 */
using UnityEngine;
using System.Collections;

public class TractortrollyParking : MonoBehaviour {

    #region Public Fields
    public GameCompleteScript gamecond;
    public CameraController camcontrol;
    public GameObject generalControls, camera;

    public GameObject trollywheelleft, trollywheelright;

    #endregion
    // Use this for initialization
    #region MonoBehaviour CallBacks
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    #endregion
    /// <summary>
    /// Controls and engine audio go off at once, so the player cannot drive or hear the engine
    /// during the seven-second wait.
    /// </summary>
    IEnumerator gamecomplete()
    {
        generalControls.SetActive(false);     
        GetComponent<EVP.VehicleAudio>().enabled = false;
        yield return new WaitForSeconds(7);
        gamecond.LevelComp(); 
    }

    void OnTriggerEnter(Collider coll)
    {
        // Every object that enters is deactivated, tagged "park" or not. Reading its tag
        // afterwards still works because deactivation does not change the tag.
        coll.gameObject.SetActive(false);
        if (coll.gameObject.tag == "park")
        {

            trollywheelleft.GetComponent<wheelRotation>().enabled = false;
            trollywheelright.GetComponent<wheelRotation>().enabled = false;
            GetComponent<EVP.RigidbodyPause>().pause = true;
            StartCoroutine(gamecomplete());
            camcontrol.RotateFreely();
        }
    }


}
