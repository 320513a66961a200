/*
 * Runs the main menu. Ads load in Awake and show in Start unless "RemoveAds" is 1. Buttons shrink
 * to 0.8 when pressed and ButtonUnPressed sets them back to full size. The "sound" preference,
 * where 1 means muted, sets the AudioListener and chooses which of the two sound buttons is
 * visible.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenuScript : MonoBehaviour
{
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;

	public SoundManager sound1;

	public GameObject soundplaybtn;
	public GameObject soundpausebtn;

	public AudioListener listener;

	public GameObject exitdialoge;

	InAppStore inApp;
	public GameObject removeadbtn;

	void Awake()
	{
		if(PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopCenter);
			MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
			MoPubAds.loadAd(MoPubAds._interstitialOnExit, MoPubAds._locGameExit);
		}
	}

	// Use this for initialization
	void Start ()
	{

		MoPubAds.hideBanner(false);
		// The start interstitial is skipped while Constants.gamePause is true.
		if(!Constants.gamePause)
		{

			if(PlayerPrefs.GetInt("RemoveAds")!=1)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
			}
		}
		if(Application.platform == RuntimePlatform.Android)
		{
			// Android only: gets the Java object through its static instance method and asks it to
			// build the exit dialog.
			exitClass=new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject=exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	
		SetSound();

		// inApp comes from this same GameObject and is used by RemoveAds.
		inApp = transform.GetComponent<InAppStore> ();

	}
	
	void SetSound()
	{
		Debug.Log ("sound in setsound : "+PlayerPrefs .GetInt("sound"));
		if (PlayerPrefs.GetInt ("sound", 0) == 1) {
			listener.enabled=false;
			soundpausebtn.SetActive(true);
			soundplaybtn.SetActive(false);
		}
		else
		{
			listener.enabled=true;
			soundpausebtn.SetActive(false);
			soundplaybtn.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// This check runs every frame, so the remove-ads button hides in the first frame after the
		// preference becomes 1.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			if(removeadbtn.activeSelf)
			removeadbtn.SetActive(false);
		}
	}

	public void ButtonUnPressed(GameObject obj)
	{
		obj.transform.localScale=new Vector3 (1.0f,1.0f,1.0f);
	}

	public void PlayBtnClicked(GameObject obj)
	{
		obj.transform.localScale=new Vector3 (0.8f, 0.8f, 0.8f);
		sound1.playClickSound();
		Application.LoadLevel(1);
	}
	public void RateBtnClicked(GameObject obj)
	{
		obj.transform.localScale=new Vector3 (0.8f, 0.8f, 0.8f);
		sound1.playClickSound();
		AGameUtils.SendFeedbackMail();
	}
	public void MorefunBtnClicked(GameObject obj)
	{
		obj.transform.localScale=new Vector3 (0.8f, 0.8f, 0.8f);
		sound1.playClickSound();
		AGameUtils.moreAppsLink();
	}
	public void SoundOff(GameObject obj)
	{
		obj.transform.localScale=new Vector3 (0.8f, 0.8f, 0.8f);
		sound1.playClickSound();
		// The preference flips each time. 0 becomes 1, which mutes and shows the pause button. 1
		// becomes 0, which does the reverse. A missing key counts as 0.
		if (PlayerPrefs.GetInt ("sound",0) == 0)
		{
			listener.enabled=false;
			soundpausebtn.SetActive(true);
			soundplaybtn.SetActive(false);
			PlayerPrefs.SetInt("sound",1);
		} else {
			listener.enabled=true;
			soundpausebtn.SetActive(false);
			soundplaybtn.SetActive(true);
			PlayerPrefs.SetInt("sound",0);
		}
		Debug.Log ("sound in soundoff : "+PlayerPrefs .GetInt("sound"));
	}

	public  void exitpress(GameObject obj)
	{
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound1.playClickSound();
		exitdialoge .SetActive(true);
		// The exit dialog opens whether or not the interstitial is shown.
		if(PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnExit, MoPubAds._locGameExit);
		}
	}

	public void exityes()
	{
		sound1.playClickSound();
		Application.Quit ();
	}

	public void exitNo()
	{
		sound1.playClickSound();
		exitdialoge .SetActive(false);
	}

	public void RemoveAds()
	{
		inApp.purchaseInApp ("remove_ads");
	}
}
