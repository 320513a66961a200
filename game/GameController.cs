/*
 * Relays on-screen button presses to the active vehicle's input component and handles pause,
 * restart, main menu and next-level navigation. The vehicle is the object tagged "Maincar" at
 * Start, or whatever SetControllers later passes in, which is retagged to match. Gear state lives
 * only in which of gearforward and gearreverse is active, and AccelerationStart reads it to choose
 * forward or reverse input. Menu buttons reset Time.timeScale to 1 before loading a scene, because
 * pausing and the result screens set it to 0.
 */
using UnityEngine;
using EVP;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class GameController : MonoBehaviour {

	public GameObject pausedialog,rateusdialoge;
	public VehicleStandardInput CarInput;
	public GameObject crasheddialoge;
	public GameObject vehicle;
	public GameObject rewindbtns;
	
	public SmoothFollow smooth;
	public SoundManager sound1;
	public Text text;
	
	private int gearno=1;
	
	public GameObject gearforward,gearreverse;
	
	private Transform[] wheelspos=new Transform[4];
	
	public GameObject ObjectiveDialoge;
	
	public GameObject horn;
	private GameObject backlights;
	
	public GameCompleteScript gamecond;
	
	public GameObject controllers;
	
	public GameObject generalcontrolls;

    public CameraController vehiclecams;
	
	private GameObject selectedvehicle;
	
	void Awake(){
		if(PlayerPrefs.GetInt("RemoveAds") != 1){
			MoPubAds.loadAd (MoPubAds._interstitialOnPauseReturn,MoPubAds._locGamePauseReturn);
			MoPubAds.loadAd (MoPubAds._interstitialOnPause,MoPubAds._locGamePauseRestart);
		}
	}
	
	void Start (){
		vehicle = GameObject.FindGameObjectWithTag("Maincar");
		// backlights is taken as the first child of "Componets" and stays null when that child is
		// missing; ApplyBreak and RemoveBreak check for null.
		if(vehicle.transform.FindChild("Componets")){
			backlights = vehicle.transform.FindChild("Componets").transform.GetChild(0).gameObject;
		}
	}
	
	public void SetControllers (GameObject obj){
		obj.tag = "Maincar";
		vehicle = obj;
		if(obj.transform.FindChild("Componets")){
			backlights =  obj.transform.FindChild("Componets").transform.GetChild(0).gameObject;
		}
		// Later input methods write to CarInput, so they act on whichever vehicle was passed here
		// last.
		CarInput = obj.GetComponent("VehicleStandardInput") as VehicleStandardInput;

        //add camera controller here
        vehiclecams.SetDefaultCamPos(obj);
	}
	
	// Update is called once per frame
	void Update () {}
	
	public void GearNeutral(){
		sound1.playClickSound();
		// Flips both indicators, so they stay opposite only if exactly one was active to begin
		// with.
		gearforward.SetActive(!gearforward.activeSelf);
		gearreverse.SetActive(!gearreverse.activeSelf);
	}
	
	public void ApplyBreak(){
		CarInput.reverseInput=0;
		CarInput.forwardInput=0;
		// Clearing forward and reverse first keeps the handbrake from fighting a held pedal.
		CarInput.handbrakeInput=1;
		if(backlights!=null){
			backlights.SetActive(true);
		}
	}
	
	public void RemoveBreak(){
		CarInput.handbrakeInput=0;
		if(backlights!=null){
			backlights.SetActive(false);
		}
	}
	
	public void ReverseStart(){
		CarInput.forwardInput=0;
		CarInput.reverseInput=1;
	}
	public void ReverseStop(){
		CarInput.reverseInput=0;
	}
	public void AccelerationStart(){
		if(gearforward.activeSelf){
			CarInput.forwardInput=1;
		}
		else{
			// When the reverse indicator is showing, the accelerator drives in reverse instead.
			CarInput.forwardInput=0;
			CarInput.reverseInput=1;
		}
	}
	public void AccelerationStop(){
		CarInput.forwardInput=0;
		CarInput.reverseInput=0;
	}

	public void leftSteer(){}
	public void Steerup(){}	
	public void rightSteer(){}	
	public void Headlights(){}

	public void pausebtnClicked(){
		// Counts pauses up to a cap of 2; MainMenubtnClicked shows the rate dialog at 2 and resets
		// the count.
		if (Constants.rateuscounter < 2){
			Constants.rateuscounter ++;
		}
		
		Constants.gamePause = true;
		generalcontrolls.SetActive(false);
		pausedialog.SetActive(true);
		sound1.playClickSound();
		Time.timeScale = 0f;
	}
	
	public void ResumebtnClicked(){
		generalcontrolls.SetActive(true);
		pausedialog.SetActive(false);
		sound1.playClickSound();
		Time.timeScale = 1f;
	}
	
	public void PauseRestartbtnClicked(){
		Time.timeScale = 1f;
		if(PlayerPrefs.GetInt("RemoveAds") != 1){
			MoPubAds.showAd(MoPubAds._interstitialOnPause,MoPubAds._locGamePauseRestart);
		}
		Application.LoadLevel(Application.loadedLevel);
		sound1.playClickSound();
	}
	
	public void RestartbtnClicked(){
		sound1.playClickSound();
		Time.timeScale = 1f;
		// LevelComp raises LevelNo, so after finishing level 3 it reads 4; if
		// LevelManager.levelnumber then differs, it is stepped back to 3 so restart replays the
		// same level.
		if (PlayerPrefs.GetInt("LevelNo") >= 1 && LevelManager.levelnumber != PlayerPrefs.GetInt("LevelNo")){
			PlayerPrefs.SetInt("LevelNo",PlayerPrefs.GetInt("LevelNo")-1);
		}
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MainMenubtnClicked(){
		sound1.playClickSound();
		if(PlayerPrefs.GetInt("RemoveAds") != 1){
			MoPubAds.showAd (MoPubAds._interstitialOnPauseReturn,MoPubAds._locGamePauseReturn);
		}
		// The rate dialog replaces leaving: scene 0 is loaded only on the other branch.
		if (Constants.rateuscounter == 2){
			rateusdialoge.SetActive(true);
			Time.timeScale = 1;
			Constants.rateuscounter = 0;
		}
		else{
			Time.timeScale = 1f;
			Application.LoadLevel(0);
		}
	}
	
	public void NextLevelBtnClicked(){
		sound1.playClickSound();
		Time.timeScale=1f;		
		// Loads the scene one build index before the current one; after level 10, LevelNo is 11,
		// so nothing loads.
		if (PlayerPrefs.GetInt("LevelNo") <= 10){
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	}
	
	public void hornclicked(){
		sound1.hornSound();
	}
	
	public void crossbtn(){
		crasheddialoge.SetActive(false);
		gamecond.LevelFail();
	}
	
	public void StartRewindBtnClick(){
		rewindbtns.transform.GetChild(1).gameObject.SetActive(true);
		crasheddialoge.SetActive(false);
		rewindbtns.SetActive(true);
		controllers.SetActive(false);
	}
	
	public void taphere(){
		Time.timeScale = 1f;
		ObjectiveDialoge.SetActive(false);
	}

	public void reset(GameObject obj){
		obj.SetActive(false);
		// Moves the vehicle to a fixed local position after hiding the given object.
		vehicle.transform.localPosition = new Vector3(-11.13f,0.99f,-4.19f);
	}
}
