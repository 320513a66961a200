/*
 * Runs the level selection screen: it shows an interstitial unless ads were removed, covers locked
 * levels, applies the mute setting, and saves the chosen level before loading the next scene.
 */
using UnityEngine;
using Holoville.HOTween;

public class LevelSelectionScriptNew : MonoBehaviour {

	public GameObject[] levelsLock;

	int selectedlevel = 1;
	public GameObject loading;
	public SoundManager sound;
	public AudioListener listener;

	void Awake()
	{
		if(PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		}
	}

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("RemoveAds")!=1)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene);
		}
		SetLevelsLock();

		SetSound();
	}

	void SetSound()
	{
		if (PlayerPrefs.GetInt ("sound") == 1) {
			listener.enabled=false;
		}
		else
		{
			listener.enabled=true;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	int lastobjective;

	/// <summary>
	/// With UnLockedLevels at 3 and ten entries, indices 3 to 9 show their lock and 0 to 2 keep
	/// their scene state; a missing key is first stored as 1.
	/// </summary>
	void SetLevelsLock()
	{
		if(!PlayerPrefs.HasKey("UnLockedLevels"))
		{
			PlayerPrefs.SetInt("UnLockedLevels",1);
		}
		for(int i=PlayerPrefs.GetInt("UnLockedLevels");i<levelsLock.Length;i++)
		{
			levelsLock[i].SetActive(true);
		}
	}
	public void SelectLevel(int levelnum)
	{
		sound.playClickSound();
		
		selectedlevel = levelnum;
		PlayerPrefs.SetInt("LevelNo", levelnum);

		loading.SetActive(true);
		// The gameplay scene is taken to be the build index after this one.
		Application.LoadLevel(Application.loadedLevel+1);
	}
	public void Next()
	{
		PlayerPrefs.SetInt("LevelNo",selectedlevel);
		sound.playClickSound();
	}
	public void Back(GameObject obj)
	{

		obj.transform.localScale=new Vector3 (0.8f, 0.8f, 0.8f);
		sound.playClickSound();
		Application.LoadLevel(Application.loadedLevel-1);
	}
	public void ButtonUnPressed(GameObject obj)
	{
		obj.transform.localScale=new Vector3 (1.0f,1.0f,1.0f);
	}
}
