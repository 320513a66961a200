/*
 * Tracks a farm vehicle's progress over a field by casting a ray straight down each frame and
 * acting on the tag of the surface below. "Patch" and "patchdone" objects are hidden and counted
 * in patchnum. When the count reaches LevelManager.totalpatch, the level either ends or, on
 * multi-task levels, shows a point where the tool is detached. Hitting "detatch" swaps in the next
 * tool and shows every patch again for a second pass. When the ray hits nothing, tyre effects turn
 * off and a warning is typed out once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EVP;
using UnityStandardAssets.Utility;

public class CheckPlowArea : MonoBehaviour
{

	RaycastHit hit;
	public GameObject vehicle;
	int patchnum, tasknum;
	public GameCompleteScript gamecond;
	public CameraController camcontrol;
	public GameObject TyreMarks;
	bool done;
	float pos;
	bool donealltasks;
	public GameObject tooldetatchparking, plowtool, watertool, toolpos;
	bool nexttool;

	public GameObject plowpatch1;

	public GameObject plowpatch2;

	public GameObject smallobj;
	public TextTypingscript typetext;
	public Text smallobjtext;
	public GameObject generalcontrols,camera;
	string objtext;
	bool outsidefield;
	bool taskcompleted;
	public toolpickerandworking plowstring;
	public GameObject seedingindicator, sprayindicator,Plowindicator, waterindicator;
	bool levelcompleted;
	void Start ()
	{
	}


	/// <summary>
	/// Setting levelcompleted first stops the raycast section from handling surfaces at once. The
	/// level is reported complete 7 seconds later.
	/// </summary>
	IEnumerator gamecomplete(){
		levelcompleted = true;
		generalcontrols.SetActive (false);
		vehicle.GetComponent<VehicleTireEffects> ().enabled = false;
		vehicle.GetComponent<VehicleAudio> ().enabled = false;
		yield return new WaitForSeconds (7);

		gamecond.LevelComp ();
	}


	/// <summary>
	/// Plays the dialog's animation and waits 0.3 seconds before the text starts typing.
	/// </summary>
	IEnumerator TypeTextNow(string s,GameObject dialogeobj, Text text){
		dialogeobj.GetComponent<Animation> ().Play ();
		yield return new WaitForSeconds (0.3f);
		typetext.GetString (s, text);
	}


	
	// Update is called once per frame
	void Update ()
	{
		// Completion is checked before this frame's raycast, so a pass counted below is acted on
		// in the next frame. Example, two tasks on level 7: the first pass raises localtask to 1;
		// since 2 != 1, the detach point appears and patchnum resets to 0. The second pass over
		// patchdone objects raises localtask to 2, which matches, so the level ends. done stops
		// the ending from starting twice.
		if (patchnum >= LevelManager.totalpatch && !done && LevelManager.totaltask==1) {
			done = true;
			vehicle.GetComponent<RigidbodyPause> ().pause = true;

			StartCoroutine (gamecomplete ());
			camcontrol.RotateFreely ();
		}else if(patchnum >= LevelManager.totalpatch && !done){
			if (LevelManager.totaltask != Constants.localtask) {
				
				tooldetatchparking.SetActive (true);
				donealltasks = true;
				patchnum = 0;

			} else {
				vehicle.GetComponent<RigidbodyPause> ().pause = true;
				StartCoroutine (gamecomplete ());
				camcontrol.RotateFreely ();
				done = true;
			}		
		}


		// Casts 2 units down from this object. Once levelcompleted is set the condition fails, so
		// the else branch runs every frame, but its message stays suppressed.
		if (Physics.Raycast (transform.position, -transform.up, out hit, 2) && !levelcompleted) {

			// Only a PlowArea hit clears outsidefield, so each new exit from the field shows the
			// warning again.
			if (hit.collider.tag == "PlowArea" && patchnum < LevelManager.totalpatch && !levelcompleted) {
				vehicle.GetComponent<VehicleTireEffects> ().enabled = true;
				transform.GetChild (0).gameObject.SetActive (true);
				TyreMarks.SetActive (false);

				outsidefield=false;
			}

			if (hit.collider.tag == "Untagged") {
				vehicle.GetComponent<VehicleTireEffects> ().enabled = false;
			}

			// Each patch is hidden once counted, so it can add to patchnum only once per pass.
			if (hit.collider.tag == "Patch" && patchnum < LevelManager.totalpatch && !levelcompleted) {
				transform.GetChild (0).gameObject.SetActive (true);
				vehicle.GetComponent<VehicleTireEffects> ().enabled = true;
				hit.collider.gameObject.SetActive (false);
				patchnum++;

				if (patchnum == LevelManager.totalpatch) {
					
					// On levels 7 and 8, finishing the first pass counts as a task and tells the
					// player to go and detach the tool.
					if (PlayerPrefs.GetInt ("LevelNo") == 7 || PlayerPrefs.GetInt ("LevelNo") ==8) {
						Constants.localtask++;
						taskcompleted = true;
						objtext = "Now Go to the Parking point and detach the current tool!";
						StartCoroutine (TypeTextNow (objtext, smallobj, smallobjtext));
					}
				}	 
				TyreMarks.SetActive (false);
			}
			if (hit.collider.tag == "patchdone" && patchnum < LevelManager.totalpatch && !levelcompleted) {
				transform.GetChild (0).gameObject.SetActive (true);
				vehicle.GetComponent<VehicleTireEffects> ().enabled = true;
				hit.collider.gameObject.SetActive (false);
				patchnum++;

				if (patchnum == LevelManager.totalpatch) {
					Constants.localtask++;
				}

				TyreMarks.SetActive (false);
			}
				
			if (hit.collider.tag == "detatch") {
				hit.collider.gameObject.SetActive (false);

				if (PlayerPrefs.GetInt ("LevelNo") == 7) {
					
					objtext = "Attach the Seeding tool and sow on the field!";
					Plowindicator.SetActive (false);
					seedingindicator.SetActive (true);
					plowstring.Smallobjetcivecall (objtext);
					plowtool.tag = "Untagged";
					plowtool.SetActive (false);
					plowtool.transform.position = toolpos.transform.position;
					plowtool.transform.rotation = toolpos.transform.rotation;
					plowtool.SetActive (true);
					toolpickerandworking.currenttool.SetActive (false);
					Constants.tooltype = 2;

					nexttool = true;
				} else if (PlayerPrefs.GetInt ("LevelNo") == 8) {
					objtext = "Attach the Spray tool and Spray on the field!";
					waterindicator.SetActive (false);
					sprayindicator.SetActive (true);
					plowstring.Smallobjetcivecall (objtext);
					watertool.tag = "Untagged";
					watertool.transform.position = toolpos.transform.position;
					watertool.transform.rotation = toolpos.transform.rotation;
					watertool.SetActive (true);
					toolpickerandworking.currenttool.SetActive (false);
					nexttool = true;
					Constants.tooltype = 4;
				}

				// Gets the next pass ready by showing every patch again and retagging it
				// patchdone. plowpatch2 is indexed using plowpatch1's child count, so it needs at
				// least that many children.
				for (int z = 0; z < plowpatch1.transform.childCount; z++) {
					plowpatch1.transform.GetChild (z).gameObject.SetActive (true);
					plowpatch2.transform.GetChild (z).gameObject.SetActive (true);
					plowpatch1.transform.GetChild (z).tag = "patchdone";
					plowpatch2.transform.GetChild (z).tag = "patchdone";
				}
			}

	
		

		} else {
			transform.GetChild (0).gameObject.SetActive (false);
			vehicle.GetComponent<VehicleTireEffects> ().enabled = false;
			TyreMarks.SetActive (true);

			// outsidefield makes the warning play once per exit instead of every frame off the
			// field.
			if (!outsidefield) {
				outsidefield = true;
				if(!taskcompleted && !levelcompleted){
				objtext = "Go back to the field and finish your job!";
				StartCoroutine (TypeTextNow (objtext, smallobj, smallobjtext));
				}
			}
		}

	}
}
