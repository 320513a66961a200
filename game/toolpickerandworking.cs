using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Sits on the tractor. Driving into a tool lying in the field, tagged "tool", hides it and shows the
/// mounted tool for Constants.tooltype (1 plow, 2 seed, 3 water, 4 spray), whose CheckPlowArea then
/// counts the patches under it.
/// </summary>
public class toolpickerandworking : MonoBehaviour {

	public static GameObject currenttool;
	public GameObject[] tools;
	public GameObject smallobj;
	public TextTypingscript typetext;
	public Text smallobjtext;

	void OnTriggerEnter(Collider coll){
		// A tool that CheckPlowArea has set back as "Untagged" is not picked again.
		if(coll.gameObject.tag=="tool"){
			coll.gameObject.SetActive(false);
			currenttool=tools[Constants.tooltype-1];
			currenttool.SetActive(true);
		}
	}

	public void Smallobjetcivecall(string s){
		StartCoroutine(TypeTextNow(s));
	}

	IEnumerator TypeTextNow(string s){
		smallobj.GetComponent<Animation> ().Play ();
		yield return new WaitForSeconds (0.3f);
		typetext.GetString (s, smallobjtext);
	}
}
