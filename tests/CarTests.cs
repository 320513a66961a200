/*
 * Drives the vehicle named Car by setting its controller flags and checks the wheel torques, steer
 * angles, tyre turn, lights, centre of mass and engine pitch that result. Each test first calls
 * DriveTheCar, which loads gameplay for level 1, switches to Car and fills the car and wheels
 * fields. The tests then set flags on car and wait a step before reading the wheels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : Play
{
	CarController car;
	WheelCollider[] wheels;

	void DriveTheCar()
	{
		// Scene 2 with LevelNo 1; three NextVehicle presses leave Car as the driven vehicle, which
		// the tag check confirms before any test relies on it.
		Load(2, 1);
		for (int i = 0; i < 3; i++) Press("VehicleManager", "NextVehicle");
		car = Get<CarController>("Car");
		Assert.Equal("Maincar", car.tag);
		// Wheel0 to Wheel3 in order, so indexes 0 and 1 are the wheels the steering test expects
		// to turn and index 2 is one that does not.
		wheels = Enumerable.Range(0, 4).Select(i => Get<WheelCollider>("Wheel" + i)).ToArray();
	}

	[Fact]
	public void GasBrakeAndReverseBecomeTorquesLightsAndCentreOfMass()
	{
		DriveTheCar();
		car.Center_of_Mass_Break = new Vector3(0f, -1f, 0f);
		car.apply_gas = car.apply_brakes = true;
		Wait(Program.Step);
		// With gas and brake both set, gas wins: full 1500 motor torque, no brake torque and the
		// back lights stay off.
		Assert.All(wheels, w => Assert.Equal(1500f, w.motorTorque));
		Assert.All(wheels, w => Assert.Equal(0f, w.brakeTorque));
		Assert.False(Active("BackLights"));
		car.apply_gas = false;
		Wait(Program.Step);
		// Releasing gas while braking moves the 1500 onto brake torque, moves the Rigidbody centre
		// of mass to Center_of_Mass_Break and lights the back lights.
		Assert.All(wheels, w => Assert.Equal(1500f, w.brakeTorque));
		Assert.All(wheels, w => Assert.Equal(0f, w.motorTorque));
		Assert.Equal(car.Center_of_Mass_Break, car.GetComponent<Rigidbody>().centerOfMass);
		Assert.True(car.BackLights.activeSelf);
		car.apply_brakes = false;
		car.apply_gas = true;
		car.isForwardGear = false;
		Wait(Program.Step);
		// Reverse gear with gas gives -900 on each wheel, less than the 1500 forward, compared to
		// two decimals.
		Assert.All(wheels, w => Assert.Equal(-900f, w.motorTorque, 2));
		Assert.True(car.ReverseLights.activeSelf);
		Assert.False(car.BackLights.activeSelf);
		// No step is waited here, so Pause(true) itself clears apply_gas and puts 900 of brake
		// torque on at once.
		car.Pause(true);
		Assert.False(car.apply_gas);
		Assert.All(wheels, w => Assert.Equal(900f, w.brakeTorque));
		Assert.All(wheels, w => Assert.Equal(0f, w.motorTorque));
	}

	[Fact]
	public void SteersFromTheAxisOrTheWheelAndSpinsTheTyres()
	{
		DriveTheCar();
		Input.axes["Horizontal"] = 0.5f;
		wheels[2].rpm = 100f;
		Wait(Program.Step);
		// An axis value of 0.5 gives 15 degrees on the front pair only, half of the 30 degrees the
		// steering wheel reaches below.
		Assert.Equal(15f, wheels[0].steerAngle);
		Assert.Equal(15f, wheels[1].steerAngle);
		Assert.Equal(0f, wheels[2].steerAngle);
		// Wheel 2 at 100 rpm turns Tyre2 by 12 degrees about x in one step, and Tyre0 follows its
		// steer angle about y.
		Assert.Equal(12f, Obj("Tyre2").transform.localRotation.eulerAngles.x, 3);
		Assert.Equal(15f, Obj("Tyre0").transform.localRotation.eulerAngles.y, 3);
		// On Android the steer comes from the SteeringWheel angle instead; -1000 ends at -30
		// degrees.
		Application.platform = RuntimePlatform.Android;
		Get<SteeringWheel>("SteeringWheel").angle = -1000f;
		Wait(Program.Step);
		Assert.Equal(-30f, wheels[0].steerAngle);
	}

	[Fact]
	public void EngineAudioPitchRisesWithGasAndFallsWithout()
	{
		DriveTheCar();
		AudioSource engine = car.GetComponent<CarAudioController>().carIdle_audio;
		car.apply_gas = true;
		Wait(2f);
		// Two seconds of gas push the idle pitch to about 1.41; two seconds without bring it down
		// to about 0.58.
		Assert.InRange(engine.pitch, 1.4f, 1.42f);
		car.apply_gas = false;
		Wait(2f);
		Assert.InRange(engine.pitch, 0.57f, 0.6f);
	}
}
