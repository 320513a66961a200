/*
 * Plays whole field levels with scripted presses and timed waits, checking that tools mount,
 * worked patches disappear, the vehicle is paused when the field is done and LevelComplete appears
 * some seconds after. Patches collects every patch under a level's PlowArea so progress can be
 * counted by activeSelf. The checks depend on the vehicle covering the ground within each wait, so
 * changes to speeds or field layout move which states hold at each point.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FieldTests : Play
{
	static GameObject[] Patches(string level)
	{
		Transform area = Obj(level).transform.FindChild("PlowArea");
		// Flattens two levels: each child of PlowArea is a group and each child of a group is one
		// patch; deeper descendants are not gathered.
		return Enumerable.Range(0, area.childCount).Select(area.GetChild).SelectMany(g => Enumerable.Range(0, g.childCount).Select(i => g.GetChild(i).gameObject)).ToArray();
	}

	[Fact]
	public void TractorMountsItsToolAndPloughsTheField()
	{
		Load(2, 1);
		GameObject[] patches = Patches("Level1");
		Press("GameController", "AccelerationStart");
		Wait(1f);
		Assert.False(Active("Tool"));
		// One second after accelerating the loose Tool is hidden and the Plough is mounted and set
		// as the current tool.
		Assert.True(Active("Plough"));
		Assert.Same(Obj("Plough"), toolpickerandworking.currenttool);
		Wait(5f);
		// Six seconds in, some but not all patches are gone: between 1 and 9 of the 10 that level
		// 1 has.
		Assert.InRange(patches.Count(p => !p.activeSelf), 1, 9);
		Assert.True(Active("Effect"));
		Wait(6f);
		Assert.All(patches, p => Assert.False(p.activeSelf));
		// Once every patch is worked the tractor is paused and the controls hidden, while
		// LevelComplete waits a further seven seconds.
		Assert.True(Obj("Tractor").GetComponent<EVP.RigidbodyPause>().pause);
		Assert.False(Active("GeneralControls"));
		Assert.False(Active("LevelComplete"));
		Wait(7f);
		Assert.True(Active("LevelComplete"));
		// Finishing level 1 stores 2 as the next LevelNo.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void LeavingTheFieldTypesGoBackOncePerExit()
	{
		Load(2, 2);
		Wait(8f);
		Press("GameController", "AccelerationStart");
		Wait(1f);
		Press("GameController", "AccelerationStop");
		Assert.True(Active("Seeder"));
		Wait(0.5f);
		Text text = Get<Text>("SmallObjectiveText");
		Assert.True(Get<Animation>("SmallObjective").isPlaying);
		// The message is typed one character at a time, so at first only its opening letter shows;
		// it is full after three seconds, cleared a second later and stays empty.
		Assert.StartsWith("G", text.text);
		Wait(2.5f);
		Assert.Equal("Go back to the field and finish your job!", text.text);
		Wait(1f);
		Assert.Equal("", text.text);
		Wait(2f);
		Assert.Equal("", text.text);
		Assert.False(Active("SmallObjective"));
	}

	[Fact]
	public void TwoTaskLevelSwapsTheToolAtTheDetachPoint()
	{
		Load(2, 7);
		GameObject[] patches = Patches("Level7");
		// Level 7 has 30 patches and two tasks.
		Assert.Equal(30, patches.Length);
		Press("GameController", "AccelerationStart");
		Wait(13f);
		// After the ploughing pass the first task is counted and the Detach point appears.
		Assert.Equal(1, Constants.localtask);
		Assert.True(Active("Detach"));
		Wait(3f);
		Assert.False(Active("Plough"));
		Assert.False(Active("Detach"));
		GameObject plough = Obj("Level7").transform.FindChild("Tool").gameObject;
		// Detaching leaves the plough in Level7 as an untagged Tool placed at ToolPos and brings
		// every patch back tagged patchdone for the seeding task, tooltype 2.
		Assert.Equal("Untagged", plough.tag);
		Assert.True(plough.activeInHierarchy);
		Assert.Equal(Obj("ToolPos").transform.position, plough.transform.position);
		Assert.False(Active("PlowIndicator"));
		Assert.True(Active("SeedingIndicator"));
		Assert.Equal(2, Constants.tooltype);
		Assert.All(patches, p => Assert.True(p.activeSelf && p.tag == "patchdone"));
		Press("GameController", "AccelerationStop");
		Press("GameController", "ReverseStart");
		// Reversing for 17 seconds brings the tractor to the Seeder, which becomes the current
		// tool.
		Wait(17f);
		Press("GameController", "ReverseStop");
		Assert.Same(Obj("Seeder"), toolpickerandworking.currenttool);
		Assert.True(Active("Seeder"));
		Press("GameController", "AccelerationStart");
		Wait(14f);
		// The second pass removes every patch again and counts the second task.
		Assert.All(patches, p => Assert.False(p.activeSelf));
		Assert.Equal(2, Constants.localtask);
		Assert.False(Active("LevelComplete"));
		Wait(7f);
		Assert.True(Active("LevelComplete"));
	}

	[Fact]
	public void HarvesterCutsTheWheat()
	{
		Load(2, 5);
		GameObject harvester = Obj("Harvester");
		Press("GameController", "AccelerationStart");
		Wait(2f);
		Assert.True(harvester.GetComponent<Animation>().isPlaying);
		Assert.True(Active("WheatParticles"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("wheat"));
		Wait(6.5f);
		// After the harvest no object tagged wheat remains and the harvester is paused.
		Assert.Null(GameObject.FindGameObjectWithTag("wheat"));
		Assert.True(harvester.GetComponent<EVP.RigidbodyPause>().pause);
		Wait(7f);
		Assert.True(Active("LevelComplete"));
	}

	[Fact]
	public void TrolleyParksAndItsWheelsStop()
	{
		Load(2, 6);
		Transform wheel = Obj("TrolleyWheelLeft").transform;
		Press("GameController", "AccelerationStart");
		Wait(1f);
		// Only w is compared: any turn of the trolley wheel away from identity changes it.
		Assert.NotEqual(Quaternion.identity.w, wheel.localRotation.w);
		Wait(3f);
		Assert.False(Active("Park"));
		Assert.False(wheel.GetComponent<wheelRotation>().enabled);
		Assert.True(Obj("TrolleyTractor").GetComponent<EVP.RigidbodyPause>().pause);
		// Taken after wheelRotation is disabled so the later equality shows the wheel no longer
		// turns.
		Quaternion turned = wheel.localRotation;
		Wait(6f);
		Assert.Equal(turned, wheel.localRotation);
		Assert.False(Active("LevelComplete"));
		Wait(1f);
		Assert.True(Active("LevelComplete"));
	}
}
