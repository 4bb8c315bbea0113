/*
 * Sends game events and scene views to a GoogleAnalyticsV3 component created from a prefab,
 * through a single persistent MonoBehaviour. Awake keeps the first instance, creates the tracker
 * and starts its session, and marks the object to survive scene loads; later copies destroy
 * themselves. On each scene load, the scene index picks an entry from Scene_Views, and that entry
 * is logged as a screen. SendEvent and SendlogForView turn enum values into fixed strings, and
 * they do nothing until the tracker exists.
 */
using UnityEngine;

/// <summary>
/// Values that game code passes to SendEvent; each one becomes a label logged under a shared
/// category and action.
/// </summary>
public enum GameAnalytics_Events
{
    InAppPurchased,
    LevelEnded,
    LevelStarted,
    VehicleSelected,
    
}

public class GoogleAnalytics : MonoBehaviour
{
    #region Singleton

    private static GoogleAnalytics _instance;
    public Object GAv3_Prefab;
    private GoogleAnalyticsV3 m_googleAnalytics;

    #endregion

    /// <summary>
    /// Returns the cached instance if there is one. Otherwise it uses one found in the scene, or
    /// else adds this component to a new GameObject that persists across scene loads.
    /// </summary>
    public static GoogleAnalytics instance
    {
        get
        {
            if( _instance == null )
            {
                _instance = FindObjectOfType( typeof( GoogleAnalytics ) ) as GoogleAnalytics;

                if( _instance == null )
                {
                    GameObject instance = new GameObject( "_googleAnalytics" );
                    DontDestroyOnLoad( instance );
                    _instance = instance.AddComponent<GoogleAnalytics>( );
                }
            }
            return _instance;
        }
    }

    void Awake( )
    {
        Debug.Log( "Awake Called" );

        // The first instance claims the singleton and creates the tracker before its object is
        // marked to persist.
        if( _instance == null )
        {
            _instance = this;
            _instance.Instantiate( );
            DontDestroyOnLoad( gameObject );
            Debug.Log( "New Instance Created in Awake" );
        }
        else if(_instance != this )
        {
            // A copy that arrives with a later scene destroys its whole GameObject, so only one
            // tracker remains.
            Debug.Log( "Another Instance Exists So Destroying Current" );
            Destroy( gameObject );
        }
    }

    void OnEnable( )
    {
    }

    /// <summary>
    /// GAv3_Prefab must carry a GoogleAnalyticsV3 component. The component is cached in
    /// m_googleAnalytics, which both send methods check before logging.
    /// </summary>
    void Instantiate( )
    {
        GameObject tmp = Instantiate(GAv3_Prefab) as GameObject;
        m_googleAnalytics = tmp.GetComponent<GoogleAnalyticsV3>();
        m_googleAnalytics.StartSession();
        Debug.Log("Views Count:" + Scene_Views.Length);
    }

    void Start( )
    {

    }

    /// <summary>
    /// The loaded scene's build index is used as an index into Scene_Views, so the array must
    /// follow the build scene order; for example, loading scene 2 logs Scene_Views[2].
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        SendlogForView(Scene_Views[level]);
    }

    /// <summary>
    /// Holds one view per scene index and is filled in the inspector.
    /// </summary>
    public GameAnalytics_Views[] Scene_Views;

    public void SendEvent(GameAnalytics_Events events)
    {
        // Calls made before Instantiate has run are dropped without logging.
        if (!m_googleAnalytics) 
            return;
        // Every case logs the value 1 with the same category and action, and only the label
        // differs. An enum value without a case logs nothing.
        switch (events)
        {
            case GameAnalytics_Events.InAppPurchased:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "InAppPurchased", 1); 
                Debug.Log("Logging Event: InAppPurchased");
                break;
            case GameAnalytics_Events.LevelEnded:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelEnded", 1);               
                Debug.Log("Logging Event: LevelEnded");
                break;
            case GameAnalytics_Events.LevelStarted:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "LevelStarted", 1);
                Debug.Log("Logging Event: LevelStarted");
                break;
            case GameAnalytics_Events.VehicleSelected:
                m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION", "VehicleSelected", 1);
                Debug.Log("Logging Event: VehicleSelected");
                break;
        }
    }

    public void SendlogForView(GameAnalytics_Views views)
    {
        if (!m_googleAnalytics)
            return;
        // Each logged screen name matches its enum member name. Values without a case are ignored.
        switch (views)
        {
            case GameAnalytics_Views.Main_Menu:
                m_googleAnalytics.LogScreen("Main_Menu");
                Debug.Log("Logging Screen: Main_Menu");
                break;
            case GameAnalytics_Views.Track_Selection:
                m_googleAnalytics.LogScreen("Track_Selection");
                Debug.Log("Logging Screen: Track_Selection");
                break;
            case GameAnalytics_Views.Level_Selection:
                m_googleAnalytics.LogScreen("Level_Selection"); 
                Debug.Log("Logging Screen: Level_Selection");
                break;
            case GameAnalytics_Views.Vehicle_Selection:
                m_googleAnalytics.LogScreen("Vehicle_Selection");
                Debug.Log("Logging Screen: Vehicle_Selection");
                break;
            case GameAnalytics_Views.Game_Play:
                m_googleAnalytics.LogScreen("Game_Play");
                Debug.Log("Logging Screen: Game_Play");
                break;
            case GameAnalytics_Views.Game_Over:
                m_googleAnalytics.LogScreen("Game_Over");
                Debug.Log("Logging Screen: Game_Over");
                break;
        }
    }
}
