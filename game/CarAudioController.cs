/*
 * Raises or lowers the pitch of the Maincar's looping idle sound from the CarController input
 * flags. Only the object tagged Maincar sets carscript, so on any other object Update does
 * nothing.
 */
using UnityEngine;

public class CarAudioController : MonoBehaviour {

	public AudioClip Reversesound;
	public AudioClip breaksound;
	public AudioClip accelerationsound;
	public AudioClip caridle;

	public AudioSource carIdle_audio, race_break_audio;



	CarController carscript;

	// Use this for initialization
	void Start () {

		if (tag == "Maincar") {
			carscript = (CarController)GameObject.FindGameObjectWithTag ("Maincar").GetComponent ("CarController");
			carIdle_audio.clip = caridle;
			carIdle_audio.playOnAwake = true;
			carIdle_audio.loop = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (carscript != null) {
			if ((carscript.isForwardGear && carscript.apply_gas && !carscript.apply_brakes) || (carscript.apply_gas && !carscript.isForwardGear)) {
				// The pitch moves a fixed step each frame: up 0.01 while at or below 1.4 (it can
				// reach 1.41), and down 0.02 while at or above 0.6 (it can reach 0.58).
				if (carIdle_audio.pitch <= 1.4f) {
					carIdle_audio.pitch += 0.01f;
				}
			} else 
				if (carscript.apply_gas == false || (carscript.apply_gas == false && carscript.isForwardGear == false)) {
					if (carIdle_audio.pitch >= 0.6f) {
						carIdle_audio.pitch -= 0.02f;
					}
				}
		}
	}
}
