/*
 * Chooses a vehicle index from the saved "LevelNo", saves it as "vehiclenum", activates that
 * vehicle and passes it to GameController. NextVehicle cycles through the vehicles and moves the
 * "Maincar" tag, which SoundManager looks up, onto the new active vehicle.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class VehicleManager : MonoBehaviour {

   
    public SmoothFollow follow;
    public GameObject vehicles;
    public GameController controls;
     int vehicleno;
    public CameraController cam;
	// Use this for initialization
	void Start () {

        // Levels 1–4 and 7–8 use index 1, levels 5 and 9 use index 0, and levels 6 and 10 use
        // index 2. Any other level keeps the earlier saved "vehiclenum", or 0 if it was never set.
        if ((PlayerPrefs.GetInt("LevelNo") >=1 && PlayerPrefs.GetInt("LevelNo") <=4) || (PlayerPrefs.GetInt("LevelNo") >= 7 && PlayerPrefs.GetInt("LevelNo") <= 8))
        {
            PlayerPrefs.SetInt("vehiclenum", 1);
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 5 || PlayerPrefs.GetInt("LevelNo") == 9)
        {
            PlayerPrefs.SetInt("vehiclenum", 0);


        }
        else if (PlayerPrefs.GetInt("LevelNo") == 6 || PlayerPrefs.GetInt("LevelNo") == 10)
        {
            PlayerPrefs.SetInt("vehiclenum", 2);



        }
        vehicleno = PlayerPrefs.GetInt("vehiclenum");


        transform.GetChild(vehicleno).gameObject.SetActive(true);
        controls.SetControllers(vehicles.transform.GetChild(vehicleno).gameObject);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void GetVehicle(string name)
    {

    }
    /// <summary>
    /// Untags and hides the current vehicle, then tags and shows the next one. Indices cycle
    /// through 0 to 4 and wrap from 4 back to 0, which needs at least five children under
    /// `vehicles`. The camera is reset before the controllers are handed the new vehicle.
    /// </summary>
    public void  NextVehicle()
    {
        vehicles.transform.GetChild(vehicleno).gameObject.tag = "Untagged";
        vehicles.transform.GetChild(vehicleno).gameObject.SetActive(false);
        if (vehicleno + 1 <= 4)
        {
            vehicleno++;
        }
        else
        {
            vehicleno = 0;
        }

        vehicles.transform.GetChild(vehicleno).gameObject.tag = "Maincar";
        vehicles.transform.GetChild(vehicleno).gameObject.SetActive(true);
        cam.SetDefaultCamPos(vehicles.transform.GetChild(vehicleno).gameObject);
        controls.SetControllers(vehicles.transform.GetChild(vehicleno).gameObject);
    }
}
