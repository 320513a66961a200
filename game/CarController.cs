/*
 * Turns the input flags apply_gas, apply_brakes and isForwardGear, which other code sets, into
 * WheelCollider torque and steering each frame. It also switches brake lights, reverse lights and
 * tyre particles, and spins the visible tyre meshes to match the colliders. Children of wheels are
 * treated by index: the first two are steered, and tyre child v mirrors wheel child v. Start reads
 * the steering and drive settings from PlayerPrefs.
 */
using UnityEngine;

public class CarController : MonoBehaviour  {
	public SteeringWheel steerwheel;
	public GameObject wheels;
	public GameObject tyre;
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public float enginePower;

	public float power;
	public float brake;
	public float steer;
	public float maxSteer = 30f;
	public bool isForwardGear;
	public bool apply_gas;
	public bool apply_brakes;
	public bool isPaused;
	public float divider = 30;
	CarController carscript;
	public bool isFourWheelDrive;
	public GameObject BackLights, ReverseLights;
	public GameObject tyreParticles;

	public Texture TruckContorls, ExcuvatorControls;


	public enum SetCarStyle{Simple,Chain,};
	public SetCarStyle SetStyleofvehicle;

	public enum ControlsTexture{Truck,Excuvator,};
	public ControlsTexture CT;

	bool touchDown;
	string previousCollider = "";

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		carscript = (CarController)transform.GetComponent ("CarController");
		// With the default steer setting of 20, divider is 270 / 20 = 13.5.
		divider = 270f / PlayerPrefs.GetInt ("steer", 20);
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive") == 1 ? true:false;	

	}
		
	void Update () {
		if (apply_brakes && !apply_gas) {
			EnableBackLights ();
		} else {
			DisableBackLights ();
		}

		

		if (apply_gas && !isForwardGear) {
			EnableReverseLights ();
		}else{
			DisableReverseLights ();
		}
		// The normal center of mass is restored every frame. It moves to Center_of_Mass_Break only
		// in frames where brakes are applied without gas.
		GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass;
		power = 0f;
		brake = 0f;

		// Gas wins over brakes, because brake stays 0 whenever apply_gas is set. Example with
		// enginePower 1000: forward gives 1000 motor torque and reverse gives -600. Braking with a
		// mass of 2000 gives 3000 brake torque.
		if (apply_gas ) {
				if (isForwardGear == true) {
					power = 1f;
				} else
					power = -0.6f;
		} else
		if (apply_brakes) {
			GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass_Break;
			brake = GetComponent<Rigidbody> ().mass * 1.5f;
		}
		power *= enginePower * 1f;


		#region Normal Steer
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Only the first two wheel children are steered, so the front colliders must come
			// first. On mobile the angle is maxSteer times the steering wheel value. On other
			// platforms it is 30 degrees times the Horizontal axis, and maxSteer is not used.
			for(int v=0;v<2;v++)
			{
				wheels.transform.GetChild (v).GetComponent<WheelCollider> ().steerAngle = (maxSteer*steerwheel.GetClampedValue()); 
			}
		}
		else 
		{
			for(int v=0;v<2;v++)
			{
				wheels.transform.GetChild (v).GetComponent<WheelCollider> ().steerAngle = 30*Input.GetAxis("Horizontal"); 
			}

		}
		#endregion

		// Every wheel child gets the same torque. A braking frame also sets motor torque to zero,
		// so driving and braking never happen in the same frame.
		if (brake > 0) {
			for (int v = 0; v < wheels.transform.childCount; v++) {
				wheels.transform.GetChild (v).GetComponent<WheelCollider> ().brakeTorque = brake;
			}
			for (int v = 0; v < wheels.transform.childCount; v++) {
				wheels.transform.GetChild (v).GetComponent<WheelCollider> ().motorTorque = 0;
			}
		} 

		else {
			for (int v = 0; v < wheels.transform.childCount; v++) {
				wheels.transform.GetChild (v).GetComponent<WheelCollider> ().brakeTorque = 0;
			}
			for (int v = 0; v < wheels.transform.childCount; v++) {
				wheels.transform.GetChild (v).GetComponent<WheelCollider> ().motorTorque = power;
			}}
		if (tag == "Maincar") {
			MoveTheTyres ();
		}


		// Only wheel 0 decides the particles. An rpm beyond 0.2 in either direction counts as
		// moving.
		if (wheels.transform.GetChild (0).GetComponent<WheelCollider> ().rpm > 0.2f || wheels.transform.GetChild (0).GetComponent<WheelCollider> ().rpm < -0.2f) {
			EnableTyrePaticles();
		} else {
			DisableTyreParticles ();
		}

	}

	void EnableTyrePaticles(){
		if (tyreParticles != null) {
			tyreParticles.SetActive (true);
		}
	}

	void DisableTyreParticles(){
		if (tyreParticles != null) {
			tyreParticles.SetActive (false);
		}
	}


	void EnableBackLights() {
		if (BackLights != null) {
			BackLights.SetActive (true);
		}

	}

	void DisableBackLights() {
		if (BackLights != null) {
			BackLights.SetActive (false);
		}
	}

	void EnableReverseLights() {
		if (ReverseLights != null) {
			ReverseLights.SetActive (true);
		}

	}

	void DisableReverseLights() {
		if (ReverseLights != null) {
			ReverseLights.SetActive (false);
		}
	}

		/// <summary>
		/// rpm * 6 * deltaTime turns revolutions per minute into degrees for this frame (360 / 60 =
		/// 6), so 100 rpm spins a mesh 600 degrees per second. tyre must not have more children
		/// than wheels.
		/// </summary>
		public void MoveTheTyres(){
		if (tyre != null) {
			for (int v = 0; v < tyre.transform.childCount; v++) {
				tyre.transform.GetChild (v).Rotate (wheels.transform.GetChild (v).GetComponent<WheelCollider> ().rpm * 6 * Time.deltaTime, 0, 0);
			}
			//Front Wheels 
			for (int v = 0; v < 2; v++) {
				tyre.transform.GetChild (v).localRotation = Quaternion.Euler (0, wheels.transform.GetChild (v).GetComponent<WheelCollider> ().steerAngle, 0);
				tyre.transform.GetChild (v).transform.GetChild (0).Rotate (wheels.transform.GetChild (v).GetComponent<WheelCollider> ().rpm * 6 * Time.deltaTime, 0, 0);
			}
		}
	}


	/// <summary>
	/// Clears the input flags and holds every wheel with brake torque of 0.9 times the mass, for
	/// example 1800 for a mass of 2000.
	/// </summary>
	public void Pause(bool val){
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;

		for (int a = 0; a < wheels.transform.childCount; a++) {
			wheels.transform.GetChild (a).GetComponent<WheelCollider> ().brakeTorque = (GetComponent<Rigidbody> ().mass)*0.9f;
		}
		for (int a = 0; a < wheels.transform.childCount; a++) {
			wheels.transform.GetChild (a).GetComponent<WheelCollider> ().motorTorque = 0;
		}
	}
}
