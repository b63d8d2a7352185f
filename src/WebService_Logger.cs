/*
 * Registers the device with a logging server on startup, then every five seconds re-sends a player
 * log request and uploads the static ad counters, clearing them after each delivered reply. Awake
 * fills the static GameName and PlayerID that the static SendAllInfo reads, so it must run before
 * that upload. LogLevel separately sends the active scene name and stores the reply; here it is
 * started by the L key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class WebService_Logger : WebService
{

    /// <summary>
    /// Device identifier read once in Awake; the instance requests use it, while SendAllInfo reads
    /// its copy in PlayerID.
    /// </summary>
    private string ID;

    public static int UnityAdsShown;
    public static int UnityAdsClicked;
    public static int UnityAdsSkipped;

    public static int GoogleAdsShown;
    public static int GoogleAdsClicked;
    public static int GoogleAdsSkipped;

    public static float PlayTime = 0;

    public static int RateMeClicked = 0;
    public static int RateMeMaybe = 0;

    public static string PlayerID;
    public static string GameName;
    

    public static string StaticURL;
    public static string StaticFromServer;

    public static string CurrentLevel;
    public static string LevelRequestInfo;

    void Awake()
    {
        GameName = WWW.EscapeURL(Application.productName);
        ID = SystemInfo.deviceUniqueIdentifier;
        PlayerID = ID;
        PlayerPrefs.SetString("DeviceID", ID);
        // Keeps this logger, and the coroutines it runs, alive across scene loads.
        DontDestroyOnLoad(this);
        LogPlayer();
    }

    public void LogPlayer()
    {
        // Each call adds these handlers again, so calling LogPlayer twice would run them twice and
        // start a second repeater chain.
        OnSuccess += SuccessfullyLogged;
        OnFailure += FailedToLog;
        OnNoResponse += NoResponce;

        CheckIfPlayerOrTableExists(StartRepeater);
    }
    public void StartRepeater()
    {
        StartCoroutine(Repeater());
    }

    /// <summary>
    /// SetUrl must come before WebServiceRequest starts. After five seconds the counters are
    /// uploaded and a fresh Repeater is started, so one chain runs per start and a cycle repeats
    /// about every five seconds.
    /// </summary>
    IEnumerator Repeater()
    {
                string gameName = WWW.EscapeURL(Application.productName);

        SetUrl("LogPlayer.php?gameName=" + gameName + "&playerID=" + '"' + ID + '"');

        StartCoroutine(WebServiceRequest());

        yield return new WaitForSeconds(5);

        StartCoroutine(SendAllInfo());

        StartCoroutine(Repeater());
    }
    //Estabilish Connection to the Server
    void CheckIfPlayerOrTableExists(System.Action OnComplete)
    {
        string gameName = WWW.EscapeURL(Application.productName);

        SetUrl("CreateTableOrAddPlayer.php?gameName=" + gameName + "&playerID=" + ID);

        StartCoroutine(WebServiceRequest());

        // OnComplete runs right after the request coroutine is started, without waiting for the
        // server's reply.
        if (OnComplete != null)
            OnComplete();
    }
    void SuccessfullyLogged()
    {
        
    }
    void FailedToLog()
    {
        
    }
    void NoResponce()
    {
        
    }
    public static IEnumerator SendAllInfo()
    {
        // Counts go in as plain integers; for example, 3 Unity ads shown puts unityAdsShown=3 in
        // the query.
        StaticURL = "http://www.logserver.example/Games/ModifyAdvertData.php?gameName=" + GameName +
        "&playerID=" + '"' + PlayerID + '"' +
        "&unityAdsShown=" + UnityAdsShown +
        "&unityAdsClicked=" + UnityAdsClicked +
        "&unityAdsSkipped=" + UnityAdsSkipped +
        "&googleAdsShown=" + GoogleAdsShown +
        "&googleAdsClicked=" + GoogleAdsClicked +
        "&googleAdsSkipped=" + GoogleAdsSkipped;
           
        WWW wwwRequest = new WWW(StaticURL);
        yield return wwwRequest;

        if (!string.IsNullOrEmpty(wwwRequest.error))
        {
            StaticFromServer = wwwRequest.text;

            // Nothing was delivered, so the counters are kept for the next send.
            yield break;
            
        }
        else if (wwwRequest.text.Length > 0)
        {
            StaticFromServer = wwwRequest.text;
           
        }
        else
        {
            // An empty but error-free reply is stored as the text Null, so StaticFromServer is not
            // left empty after a delivered send.
            StaticFromServer = "Null";
        }
        // Runs after every delivered reply, so the counters count from the last delivered
        // send; increments made while the request was pending are cleared too.
        ResetStats();
    }
    public static void ResetStats()
    {
        UnityAdsClicked = 0;
        UnityAdsShown = 0;
        UnityAdsSkipped = 0;
        GoogleAdsClicked = 0;
        GoogleAdsShown = 0;
        GoogleAdsSkipped = 0;
    }


    #region LevelLog
    //logging current Level

    public static IEnumerator LogLevel()
    {
        Debug.Log("Testing Level");
        CurrentLevel = SceneManager.GetActiveScene().name;
        // Reads the device ID and product name directly, so this works even if Awake has not run.
        string levelURL = "http://www.logserver.example/Games/LogLevel.php?gameName=" + WWW.EscapeURL(Application.productName) +
        "&playerID=" + '"' + SystemInfo.deviceUniqueIdentifier + '"' + "&currentLevel=" + WWW.EscapeURL(CurrentLevel);

        WWW wwwRequest = new WWW(levelURL);

        yield return wwwRequest;

        if (!string.IsNullOrEmpty(wwwRequest.error))
        {
            LevelRequestInfo = wwwRequest.text;

            Debug.LogError("Error On Page : " + wwwRequest.error);

        }
        else if (wwwRequest.text.Length > 0)
        {
            LevelRequestInfo = wwwRequest.text;

            Debug.Log("Result from testing Levels : " + wwwRequest.text);

        }
        else
        {
            // As in SendAllInfo, an error stores whatever text came back and logs the error, and
            // an empty reply becomes Null.
            LevelRequestInfo = "Null";
        }
    }
    #endregion
    public void Update()
    {
        

        if (Input.GetKeyDown(KeyCode.L))
        {

            StartCoroutine(LogLevel());
        }
    }

}
