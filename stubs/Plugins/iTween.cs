// Stand-in for the iTween plug-in: MoveTo moves the object's x, local or world, to the value over
// the time, then sends oncomplete by name to oncompletetarget.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float from, to, time, elapsed;
	bool islocal;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.islocal = args["islocal"] is bool local && local;
		tween.from = tween.islocal ? target.transform.localPosition.x : target.transform.position.x;
		tween.to = (float)args["x"];
		tween.time = (float)args["time"];
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 position = islocal ? transform.localPosition : transform.position;
		position.x = Mathf.Lerp(from, to, elapsed / time);
		if (islocal) transform.localPosition = position;
		else transform.position = position;
		if (elapsed >= time)
		{
			Destroy(this);
			if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
		}
	}
}
