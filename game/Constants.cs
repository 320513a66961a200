/*
 * Holds static game state shared with other scripts. Start sets every field back to its starting
 * value when this component starts. Activevehcilenum also begins at -1 before that.
 */
using UnityEngine;

public class Constants : MonoBehaviour {
	public static bool gamePause;
	public static int rateuscounter;
	public static int tooltype;
	public static bool gameplaynow;
	public static bool gameStart;
	public static int parkingpointnumber;
	public static int localtask;
	void Start () {

		tooltype = 0;
		localtask = 0;
		gameplaynow = false;
		gamePause = false;
		rateuscounter = 0;
		Activevehcilenum = -1;
		gameStart = false;
		parkingpointnumber = 0;
		Debug.Log ("game start value in constants : " + gameStart);
	}
	void Update () {

	}
	public static int Activevehcilenum = -1;
}
