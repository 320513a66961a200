using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class CameraTests : Play
{
	[Fact]
	public void ChangeCamCyclesFiveViews()
	{
		Load(2, 1);
		SmoothFollow follow = Get<SmoothFollow>("MainCamera");
		Transform campos = Obj("Tractor").transform.FindChild("campos");
		// Five presses walk the campos views 1, 2, 3, then 0 turned 180°, then 0 facing forward
		// again at distance 8.
		int[] child = { 1, 2, 3, 0, 0 };
		float[] distance = { 1.9f, 5f, 5f, 6f, 8f }, height = { 0.5f, 2f, 2f, 3f, 3f }, turn = { 0f, 0f, 0f, 180f, 0f };
		for (int i = 0; i < 5; i++)
		{
			Press("CameraController", "ChangeCam");
			Assert.Same(campos.GetChild(child[i]), follow.target);
			Assert.Equal(distance[i], follow.distance);
			Assert.Equal(height[i], follow.height, 1);
			Assert.Equal(turn[i], campos.GetChild(0).localRotation.eulerAngles.y, 3);
		}
	}

	[Fact]
	public void ReverseTurnsTheViewAndDriveRestoresIt()
	{
		Load(2, 1);
		SmoothFollow follow = Get<SmoothFollow>("MainCamera");
		Transform campos = Obj("Tractor").transform.FindChild("campos");
		Press("CameraController", "ChangeCam");
		// From view 1, reverse moves to view 0 turned 180°, and drive returns to view 1.
		Press("CameraController", "ChangeCameraOnReverse");
		Assert.Same(campos.GetChild(0), follow.target);
		Assert.Equal(6f, follow.distance);
		Assert.Equal(180f, campos.GetChild(0).eulerAngles.y, 3);
		Press("CameraController", "ChangeCameraOnDrive");
		Assert.Same(campos.GetChild(1), follow.target);
		Assert.Equal(1.9f, follow.distance);
		Assert.Equal(0.5f, follow.height, 1);
		Assert.Equal(0f, campos.GetChild(0).eulerAngles.y, 3);

		Press("CameraController", "RotateFreely");
		Wait(1f);
		// One second of free rotation turns view 0 to about 61°, checked to the whole degree.
		Assert.Equal(61.2f, campos.GetChild(0).eulerAngles.y, 0);
	}

	[Fact]
	public void FreeRotateCameraFollowsAndClampsMouseDrags()
	{
		// Set before Load, so the scripts see this platform from their first frame.
		Application.platform = RuntimePlatform.WindowsEditor;
		Load(2, 1);
		Transform camera = Obj("MainCamera").transform, target = Get<FreeRotateCamera>("MainCamera").target;
		Wait(3f);
		Vector3 flat = camera.position - target.position;
		Assert.Equal(5f, new Vector3(flat.x, 0f, flat.z).magnitude, 2);
		Drag(new Vector3(400f, 300f, 0f), new Vector3(400f, 100f, 0f));
		// A 200-pixel upward drag lifts the camera to 4.5 above the target; the 500-pixel drag
		// back down stops at 1 below.
		Assert.Equal(target.position.y + 4.5f, camera.position.y, 1);
		Drag(new Vector3(400f, 100f, 0f), new Vector3(400f, 600f, 0f));
		Assert.Equal(target.position.y - 1f, camera.position.y, 1);
	}

	/// <summary>
	/// The button is held for one step at the start point so the press is seen, then held for 3
	/// seconds at the end point so the camera settles.
	/// </summary>
	static void Drag(Vector3 from, Vector3 to)
	{
		Input.mousePosition = from;
		Input.mouseButton[0] = Input.mouseButtonDown[0] = true;
		Wait(Program.Step);
		Input.mousePosition = to;
		Wait(3f);
		Input.mouseButton[0] = false;
	}

	[Fact]
	public void SmoothFollowClampsTouchDrags()
	{
		Application.platform = RuntimePlatform.Android;
		Load(2, 1);
		// With FreeRotateCamera off, only SmoothFollow moves the camera.
		Get<FreeRotateCamera>("MainCamera").enabled = false;
		Press("CameraController", "ChangeCam");
		Transform camera = Obj("MainCamera").transform, target = Get<SmoothFollow>("MainCamera").target;
		foreach (float up in new[] { 200f, -400f })
		{
			Input.mousePosition = new Vector3(400f, 300f, 0f);
			Input.touches = new[] { new Touch { position = new Vector2(400f, 300f), phase = TouchPhase.Began } };
			Wait(Program.Step);
			Input.touches[0].phase = TouchPhase.Moved;
			Input.mousePosition = new Vector3(400f, 300f + up, 0f);
			Wait(Program.Step);
			Input.touches = new Touch[0];
			Wait(3f);
			Assert.Equal(target.position.y + (up > 0 ? 4.5f : 0f), camera.position.y, 1);
		}
	}

	[Fact]
	public void MouseOrbitOrbitsZoomsAndPullsIn()
	{
		Load(0);
		Transform camera = Obj("MenuCamera").transform, target = Obj("ShowVehicle").transform;
		Assert.Equal(5f, (camera.position - target.position).magnitude, 3);
		Input.axes["Mouse X"] = 1f;
		Input.axes["Mouse ScrollWheel"] = 10f;
		Wait(Program.Step);
		Assert.Equal(12f, camera.eulerAngles.y, 2);
		// One step of Mouse X 1 turns the camera 12°, and a scroll of 10 pulls it in to the 0.5
		// minimum; a short scroll the other way pushes it out to 15.
		Assert.Equal(0.5f, (camera.position - target.position).magnitude, 3);
		Input.axes.Clear();
		Input.axes["Mouse ScrollWheel"] = -1f;
		Wait(0.1f);
		Input.axes.Clear();
		Assert.Equal(15f, (camera.position - target.position).magnitude, 3);
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<Collider>().size = new Vector3(40f, 40f, 0.1f);
		wall.transform.position = target.position + camera.forward * -3f;
		Wait(Program.Step);
		// A wall 3 behind the target, on the line to the camera, pulls the camera in to 3.
		Assert.Equal(3f, (camera.position - target.position).magnitude, 0);
		// 370 comes back as 10, so a full turn is taken off before clamping; -400 and 100 clamp to
		// the ends of the range.
		Assert.Equal(10f, MouseOrbitImproved.ClampAngle(370f, -20f, 80f));
		Assert.Equal(-20f, MouseOrbitImproved.ClampAngle(-400f, -20f, 80f));
		Assert.Equal(80f, MouseOrbitImproved.ClampAngle(100f, -20f, 80f));
	}
}
