/*
 * Sets up a gameplay level from the saved "LevelNo" preference and runs two short timed sequences.
 * Start enables the matching child of this object, opens the objective dialog and types its text,
 * and sets static task values. StartCountMethod and DisableGo end a countdown by hiding the
 * countdown's fourth child, raising Constants.gameStart and setting Time.timeScale back to 1.
 * MoveTheLevelNumber, MoveBack and PlayObjectiveDialoge form an iTween chain. Each step is the
 * oncomplete callback of the tween before it, so they run in that order and share the namesImage
 * field.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public GameObject maincam;

	public GameObject StartCount;
	public GameObject names;
	public GameObject plan;
	public GameObject objectivedialoge;

	public static int levelnumber=0;
	private int strtcount;
	public static bool play;
	/// <summary>
	/// WaitForSeconds counts scaled time, so this one-second delay only runs out while
	/// Time.timeScale is above zero; the step after it is what sets normal speed again.
	/// </summary>
	private IEnumerator DisableGo()
	{
		Debug.Log("start count in disablego : "+strtcount);
		yield return new WaitForSeconds(1.0f);
		StartCount.transform.GetChild(3).gameObject.SetActive(false);
		Constants.gameStart=true;
		Time.timeScale=1;
	}
	/// <summary>
	/// DisableGo runs as its own coroutine, so the one-second wait here runs alongside it rather
	/// than before it.
	/// </summary>
	public IEnumerator StartCountMethod()
	{
		StartCoroutine(DisableGo());
		yield return new WaitForSeconds(1.0f);
	}
	public bool adjustCamDistance;
	private Image namesImage;

	void Update()
	{
	}

	public SelectVehicle vehicle;
	public GameObject wheatfield;
	public GameObject wheatBundle;

	public TextTypingscript typretext;
	private string objectivetext;

	public Text text;
	/// <summary>
	/// Both fields are static and set only by some branches of Start; levels 5, 6, 9 and 10 keep
	/// whatever values were there before.
	/// </summary>
	public static int totalpatch;
	public static int totaltask;

	void Start ()
	{
		MoPubAds.hideBanner(true);
		// Each branch turns the level number into a child index by subtracting one, so level 1
		// enables child 0 and level 10 enables child 9; a value outside 1 to 10, including 0 when
		// the key is missing, matches no branch.
		levelnumber = PlayerPrefs.GetInt("LevelNo");
		if(PlayerPrefs.GetInt("LevelNo") == 1)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Attach the Plower utility\nLook around for the plowing area indicator and plow in that area \n Good Luck!";
			typretext.GetString(objectivetext,text);
			// Tool types 1 to 4 go with the plower, seeder, water tank and spray objectives of
			// levels 1 to 4; levels 7 and 8 reuse types 1 and 3 with 30 patches and 2 tasks
			// instead of 10 and 1.
			Constants.tooltype=1;
			totalpatch=10;
			totaltask=1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 2)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Attach the Seeder utility\nLook around for the Seeding area indicator and sow in that area. \n Good Luck!";
			typretext.GetString(objectivetext, text);
			Constants.tooltype=2;
			totalpatch=10;
			totaltask=1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 3)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Attach the Water Tank utility\nLook around for the Watering area indicator and watering in that area. \n Good Luck!";
			typretext.GetString(objectivetext, text);
			Constants.tooltype=3;
			totalpatch=10;
			totaltask=1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 4)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Attach the Spray utility\nLook around for the Spray area indicator and Spray in that area. \n Good Luck!";
			typretext.GetString(objectivetext, text);
			Constants.tooltype=4;
			totalpatch=10;
			totaltask=1;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 5)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="harvest the crop in the pointed harvesting area \n Good Luck!";
			typretext.GetString(objectivetext, text);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 6)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Go towards the Green Parking spot and park the Trolly there \n Good Luck!";
			typretext.GetString(objectivetext, text);
			// On the parking levels, 6 and 10, the standing wheat is hidden and the bundles are
			// shown.
			wheatfield.SetActive(false);
			wheatBundle.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 7)
		{			
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Attach the Plower utility\nLook around for the plowing area indicator and plow in that area \n Good Luck!";
			typretext.GetString(objectivetext, text);
			Constants.tooltype=1;
			totalpatch=30;
			totaltask=2;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 8)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Attach the Water Tank utility\nLook around for the Watering area indicator and watering in that area. \n Good Luck!";
			typretext.GetString(objectivetext, text);
			Constants.tooltype=3;
			totalpatch=30;
			totaltask=2;
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 9)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="harvest the crop in the pointed harvesting area \n Good Luck!";
			typretext.GetString(objectivetext, text);
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 10)
		{
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
			objectivedialoge.SetActive(true);
			objectivedialoge.transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			objectivetext="Go towards the Green Parking spot and park the Trolly there \n Good Luck!";
			typretext.GetString(objectivetext, text);
			wheatfield.SetActive(false);
			wheatBundle.SetActive(true);
		}
	}

	void MoveTheLevelNumber()
	{
		Debug.Log("level number move");
		namesImage = GameObject.Find("Names").GetComponent<Image>();
		Sprite Replaceby;
		// The resource path is built from the level number, so level 3 loads "Names/l3".
		Replaceby= (Sprite)Resources.Load("Names/l"+PlayerPrefs.GetInt("LevelNo"), typeof(Sprite));
		namesImage.sprite = Replaceby;
		// oncompletetarget sends the MoveBack callback to this object, not to the tweened image,
		// which is why MoveBack is a method of this class.
		iTween.MoveTo(namesImage.gameObject, iTween.Hash("x", 7.06f, "time", 2.5f, "islocal", true, "oncomplete", "MoveBack", "oncompletetarget", transform.gameObject));
	}
	/// <summary>
	/// Needs namesImage from MoveTheLevelNumber; slides it to local x -800.9 in one second, then
	/// calls PlayObjectiveDialoge here.
	/// </summary>
	void MoveBack()
	{
		iTween.MoveTo(namesImage.gameObject,iTween.Hash("x",-800.9f,"time",1.0f,"islocal",true,"oncomplete","PlayObjectiveDialoge","oncompletetarget",transform.gameObject));
	}

	/// <summary>
	/// Last step of the tween chain; it only logs.
	/// </summary>
	void PlayObjectiveDialoge()
	{
		Debug.Log("play animation of dialoge");

	}
}
