/*
 * Keeps a single analytics component alive across scenes and reports screen views and game events
 * through a GoogleAnalyticsV4 instance created from a prefab. The instance getter finds an
 * existing component or creates a new persistent object for one. Awake makes the first instance
 * the singleton, instantiates GAv3_Prefab and starts a session, and destroys any later duplicate's
 * whole game object. On each scene load the build index selects an entry of Scene_Views to log.
 * Both send methods do nothing until m_googleAnalytics has been set by that setup.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    private static GoogleAnalytics _instance;

    public Object GAv3_Prefab;

    /// <summary>
    /// Instance of Google Analytics
    /// </summary>
    private GoogleAnalyticsV4 m_googleAnalytics;

	/// <summary>
    /// View to log for each loaded level
    /// </summary>
    public GameAnalytics_Views[] Scene_Views;
	
	
    #region Singleton Setup
    public static GoogleAnalytics instance
    {
        get
        {
            if (_instance == null)
            {
                // Checks the scene before creating anything, so a component placed in the scene is
                // reused.
                _instance = FindObjectOfType(typeof(GoogleAnalytics)) as GoogleAnalytics;

                if (_instance == null)
                {
                    GameObject obj = new GameObject("_googleAnalytics");
					DontDestroyOnLoad(obj);
                    // AddComponent runs Awake on the new component, which then claims _instance
                    // for itself.
                    _instance = obj.AddComponent<GoogleAnalytics>();
                }
            }

            return _instance;
        }
    }
	
	void Awake()
	{
		Debug.Log("Awake Called");
        if (_instance == null)
        {
            //If I am the first instance, make me the Singleton
            _instance = this;
			_instance.Instantiate();
            DontDestroyOnLoad(this.gameObject);
            Debug.Log("New Instance Created in Awake");
        }

        else
        {
            //If a Singleton already exists and you find another
            //reference in scene, destroy it!
            if (this != _instance)
            {
                Debug.Log("Another Instance Exists So Destroying Current");
                Destroy(this.gameObject);
            }
        }
	}
	
    #endregion

    #region Init
    void OnEnable()
    {
      
    }
	
    private void Instantiate()
    {
        //Run Prefab
        GameObject obj = Instantiate(GAv3_Prefab) as GameObject;
        // Every logging call goes through this component; it stays null if Awake never made this
        // object the singleton.
        m_googleAnalytics = obj.GetComponent<GoogleAnalyticsV4>();
		m_googleAnalytics.StartSession();
		Debug.Log("Views Count:"+Scene_Views.Length);
    }
    #endregion

 
    void Start()
    {
      
	   
    }
	
			void OnLevelWasLoaded(int level)
		{
			
			Debug.Log("New Scene Is loaded:"+level+" Scene name:"+Application.loadedLevelName);
			// level is the build index of the loaded scene, so Scene_Views needs an entry at every
			// index that gets loaded.
			SendlogForView(Scene_Views[level]);
			
		}
	

    /// <summary>
    /// Send Events to Server
    /// </summary>
    /// <param name="events">Name of Event</param>
    public void SendEvent(GameAnalytics_Events events)
    {
        //Check if Google Analytics instance has been created
        if (!m_googleAnalytics)
        {
            return; //Return if it does not exist;
        }

        //Log An Event
        switch (events)
        {
            case GameAnalytics_Events.InAppPurchased:
				
				// All events share one category and action string and count 1; only the label
				// tells them apart.
				m_googleAnalytics.LogEvent ("Event_TEST_CAT","Event_TEST_ACTION","InAppPurchased",1);
                Debug.Log("Logging Event: InAppPurchased");
                break;
            case GameAnalytics_Events.LevelEnded:
				m_googleAnalytics.LogEvent("Event_TEST_CAT","Event_TEST_ACTION","LevelEnded",1);
                Debug.Log("Logging Event: LevelEnded");
                break;
            case GameAnalytics_Events.LevelStarted:
                m_googleAnalytics.LogEvent("Event_TEST_CAT","Event_TEST_ACTION","LevelStarted",1);
                Debug.Log("Logging Event: LevelStarted");
                break;
            case GameAnalytics_Events.VehicleSelected:
			    m_googleAnalytics.LogEvent("Event_TEST_CAT","Event_TEST_ACTION","VehicleSelected",1);
                Debug.Log("Logging Event: VehicleSelected");
                break;
            default:
                break;
        }

       
    }

		
		
		public void SendlogForView(GameAnalytics_Views views){
			if (!m_googleAnalytics)
        {
            return; //Return if it does not exist
        }

        //Send Google Analytics A View
        switch (views)
        {
            
			 // Each view maps to a fixed screen name, GamePlay included, which is logged as
			 // "Mode_Selection"; views without a case send nothing.
			 case GameAnalytics_Views.MainMenuScene:
                m_googleAnalytics.LogScreen("Main_Menu");
                Debug.Log("Logging Screen: Main_Menu");
            break;
			
			case GameAnalytics_Views.SelectionScene:
                m_googleAnalytics.LogScreen("Level_Selection");
                Debug.Log("Logging Screen: Level_Selection");
            break;
			
			
			case GameAnalytics_Views.GamePlay:
                m_googleAnalytics.LogScreen("Mode_Selection");
                Debug.Log("Logging Screen: Mode_Selection");
            break;
			
			
			
            default:
                break;
        }
			
			
			
		}
}
