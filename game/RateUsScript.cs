/*
 * Handles the rate-us dialog: both buttons hide it and load scene 0, and ILikeIt first opens the
 * rating link through AGameUtils.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {
	public GameObject rateusdialoge;
	public static string PACKAGE_NAME;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void rateUsLink()
	{
		AGameUtils.rateUsLink();
	}

	public void ILikeIt()
	{
		rateusdialoge.SetActive (false);
		rateUsLink ();
		Application.LoadLevel (0);
		Debug.Log ("i like it ");
	}
	public void Dismise()
	{
		rateusdialoge.SetActive (false);
		Application.LoadLevel (0);
		Debug.Log ("Dismmise");

	}
}
