/*
 * Places some vehicles at fixed positions and headings for the saved level, then lets the player
 * pick or cycle the active one. The active vehicle carries the "Maincar" tag. Its index is kept in
 * both the static vehiclenumber and Constants.Activevehcilenum, and SeLectVehicle and NextVehicle
 * update the two together. SeLectVehicle also activates the vehicle and hands it to the camera
 * controller.
 */
using UnityEngine;

public class SelectVehicle : MonoBehaviour {

	/// <summary>
	/// Start and NextVehicle use indices up to 9 directly, so the array needs at least ten entries.
	/// </summary>
	public GameObject[] vehicles;
	public static int vehiclenumber=0;
	public CameraController camcontrol;
	// Use this for initialization
	void Start ()
	{
		// Each level moves two or three vehicles; any other level number, such as 10, leaves every
		// vehicle where the scene placed it.
		if(PlayerPrefs.GetInt("LevelNo")==1)
		{
			vehicles[3].transform.position=new Vector3(-64.59f, -29.0f, -54.33f);
			vehicles[3].transform.rotation=Quaternion.Euler(0.0f, -90.0f, 0.0f);
			
			vehicles[8].transform.position=new Vector3(111.1f, -29.0f, -58.72f);
			vehicles[8].transform.rotation=Quaternion.Euler(0.0f, -90.0f, 0.0f);
			
			vehicles[6].transform.position=new Vector3(-113.14f, -29.0f, 140.4f);
			vehicles[6].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==2)
		{
			vehicles[0].transform.position=new Vector3(2.91f, -29.0f, 163.4f);
			vehicles[0].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[1].transform.position=new Vector3(-107.03f, -29.0f, 57.46f);
			vehicles[1].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==3)
		{
			vehicles[7].transform.position=new Vector3(-24.6f, -29.0f, 32.82f);
			vehicles[7].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[9].transform.position=new Vector3(-53.24f, -22.98f, 35.98f);
			vehicles[9].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[2].transform.position=new Vector3(-91.97f, -29.0f, 132.55f);
			vehicles[2].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==4)
		{
			vehicles[4].transform.position=new Vector3(4.7f, -29.0f, 58.28f);
			vehicles[4].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
			
			vehicles[5].transform.position=new Vector3(-81.38f, -29.0f, -41.5f);
			vehicles[5].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==5)
		{
			vehicles[6].transform.position=new Vector3(-92.7f, -29.0f, 104.79f);
			vehicles[6].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
			
			vehicles[8].transform.position=new Vector3(19.9f, -22.98f, -181.0f);
			vehicles[8].transform.rotation=Quaternion.Euler(0.0f, -90.0f, 0.0f);
			
			vehicles[0].transform.position=new Vector3(2.91f, -29.0f, 107.91f);
			vehicles[0].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==6)
		{
			vehicles[1].transform.position=new Vector3(-26.88f, -29.0f, 83.8f);
			vehicles[1].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[3].transform.position=new Vector3(21.3f, -22.98f, 108.25f);
			vehicles[3].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
			
			vehicles[6].transform.position=new Vector3(-20.99f, -29.0f, -18.38f);
			vehicles[6].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==7)
		{
			vehicles[5].transform.position=new Vector3(141.8f, -29.0f, -41.5f);
			vehicles[5].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[9].transform.position=new Vector3(-105.62f, -22.98f, 83.8f);
			vehicles[9].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[1].transform.position=new Vector3(89.32f, -29.0f, 131.77f);
			vehicles[1].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==8)
		{
			vehicles[4].transform.position=new Vector3(-51.0f, -29.0f, 35.83f);
			vehicles[4].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[8].transform.position=new Vector3(-87.6f, -22.98f, 132.26f);
			vehicles[8].transform.rotation=Quaternion.Euler(0.0f, -90.0f, 0.0f);
			
			vehicles[1].transform.position=new Vector3(-83.0f, -29.0f, 40.58f);
			vehicles[1].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==9)
		{
			vehicles[2].transform.position=new Vector3(-92.0f, -29.0f, 41.0f);
			vehicles[2].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
			
			vehicles[7].transform.position=new Vector3(-57.98f, -22.98f, -41.46f);
			vehicles[7].transform.rotation=Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			vehicles[3].transform.position=new Vector3(21.3f, -29.0f, 181.48f);
			vehicles[3].transform.rotation=Quaternion.Euler(0.0f, 90.0f, 0.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SeLectVehicle(int i)
	{
		// -1 means no vehicle has been chosen, so there is no old tag to clear; otherwise the old
		// vehicle is untagged first so only one carries Maincar.
		if(Constants.Activevehcilenum!=-1)
		{
			vehicles[Constants.Activevehcilenum].tag="Untagged";
		}
		Debug.Log("VEHICLE NUM : "+i);
		vehicles[i].tag="Maincar";
		vehicles[i].SetActive(true);
		// Both index copies are set to the same value, so NextVehicle continues from the vehicle
		// picked here.
		Constants.Activevehcilenum=i;
		vehiclenumber=i;
		// The camera call comes after the index is stored, so it receives the newly chosen
		// vehicle.
		camcontrol.SetDefaultCamPos(vehicles[Constants.Activevehcilenum]);
	}
	/// <summary>
	/// Only the tags and the indices move here. Activation is left as it was.
	/// </summary>
	public void NextVehicle()
	{

		// Starts from vehiclenumber, which is 0 until a vehicle is chosen, so vehicle 0 loses the
		// tag in that case.
		vehicles[vehiclenumber].tag="Untagged";
		// Wraps after the last index: from 9 the increment gives 10, which is reset to 0.
		vehiclenumber++;
		if(vehiclenumber>9)
		{
			vehiclenumber=0;
		}
		vehicles[vehiclenumber].tag="Maincar";
		// Keeping Constants.Activevehcilenum in step means a later SeLectVehicle untags this
		// vehicle.
		Constants.Activevehcilenum=vehiclenumber;

	}
}
