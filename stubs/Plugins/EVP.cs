// Stand-in for the EVP vehicle-physics plug-in: only the members the game's scripts use. No physics:
// VehicleStandardInput moves its vehicle along its forward axis at a fixed speed while forward or
// reverse input is held, unless the handbrake is on or its RigidbodyPause is paused, and turns it by
// the Horizontal axis.
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		public float forwardInput, reverseInput, handbrakeInput;
		public float speed = 5f, turnSpeed = 45f;

		void Update()
		{
			RigidbodyPause rigidbodyPause = GetComponent<RigidbodyPause>();
			float move = forwardInput - reverseInput;
			if (move == 0f || handbrakeInput > 0f || (rigidbodyPause != null && rigidbodyPause.pause)) return;
			transform.Rotate(0f, Input.GetAxis("Horizontal") * turnSpeed * move * Time.deltaTime, 0f);
			transform.position += transform.forward * speed * move * Time.deltaTime;
		}
	}

	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
	}

	public class VehicleAudio : MonoBehaviour
	{
	}

	public class VehicleTireEffects : MonoBehaviour
	{
	}
}
