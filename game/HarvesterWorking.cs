using UnityEngine;
using System.Collections;

public class HarvesterWorking : MonoBehaviour {

	private RaycastHit hit;
	public GameObject wheatparticles;
	public GameCompleteScript gamecond;
	public CameraController camcontrol;
	public GameObject vehicle;
	public GameObject raypos;
	public GameObject generalControls;

    public GameObject camera;

	private bool completing = false;
	
	// Use this for initialization
	void Start () {}
	
	/// <summary>
	/// The 7-second wait runs in scaled time, so pausing delays the result screen.
	/// </summary>
	IEnumerator gamecomplete(){
		generalControls.SetActive(false);
		vehicle.GetComponent<EVP.VehicleAudio>().enabled=false;
		yield return new WaitForSeconds(7f);
		gamecond.LevelComp();
	}
	// Update is called once per frame
	void Update () {

		
		
		// The level counts as cleared once no active object is tagged "wheat"; levels 6 and 10
		// never complete through this path.
		if(!GameObject.FindGameObjectWithTag("wheat")){
		
			if(PlayerPrefs.GetInt("LevelNo") != 6 && PlayerPrefs.GetInt("LevelNo") !=10){
				// code with camera
				vehicle.GetComponent<EVP.RigidbodyPause>().pause = true;
				// Update keeps running here, so the flag stops the completion coroutine from
				// starting every frame.
				if(!completing){
					completing = true;
					StartCoroutine (gamecomplete());
				}
				camcontrol.RotateFreely();
				//harvester has stopped
				wheatparticles.SetActive(false);
			}
					
			
			}
		// A 2-unit downward ray from raypos decides whether cutting effects run: only over a
		// "wheatarea" collider, and only until the level is completing.
		if(!completing && Physics.Raycast(raypos.transform.position,-raypos.transform.up,out hit,2f)){
	
			
			if(hit.collider.tag=="wheatarea"){
				wheatparticles.SetActive(true);
				if(!GetComponent<Animation>().isPlaying){
					GetComponent<Animation>().Play();
				}
				
			}
			else{
				wheatparticles.SetActive(false);
				GetComponent<Animation>().Stop();
			}
		}
		else{
			wheatparticles.SetActive(false);
			GetComponent<Animation>().Stop();
		}
		
	}

	void OnTriggerEnter(Collider coll){
		if(coll.gameObject.tag=="wheat"){
			// Deactivated wheat is no longer found by the tag search, which drives completion.
			coll.gameObject.SetActive(false);
		}
	}
}
