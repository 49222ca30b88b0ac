/*
 * Bridges game code to Java methods on the Android activity. Each public method looks up the
 * current activity through com.unity3d.player.UnityPlayer and invokes a method there by name,
 * covering banners, interstitials, purchases, rating, sharing, info messages, exit prompts and
 * leaderboards. Instance returns a copy already in the scene or creates one on a persistent
 * GameObject, so callers need no placed component. No state passes between calls. The named Java
 * methods must exist on the activity class with matching parameter types, or the call fails at run
 * time.
 */
using UnityEngine;

public class AndroidSDK : MonoBehaviour
{
    public bool _WillExitGame;

    /// <summary>
    /// Cached by Instance; it stays null until the first Instance access, since Awake does not set
    /// it.
    /// </summary>
    private static AndroidSDK _Instance;

    // Use this for initialization
    void Awake()
    {
    }

    public static AndroidSDK Instance
    {
        get
        {
            if (_Instance == null)
            {
                // A component already in the scene is reused; such a found copy is not marked
                // DontDestroyOnLoad here, unlike the one created below.
                _Instance = FindObjectOfType(typeof(AndroidSDK)) as AndroidSDK;
                if (_Instance == null)
                {
                    GameObject container = new GameObject("_AndroidSDK");

                    // The created holder survives scene loads, so Instance calls after a scene
                    // change still find it through _Instance.
                    DontDestroyOnLoad(container);
                    _Instance = container.AddComponent<AndroidSDK>();
                }
            }

            return _Instance;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    // Banner 0
    public void showBanner()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is read fresh on every call rather than cached, so each method works on
        // whatever activity is current at that moment.
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("showBanner");
    }

    // Banner 1 
    public void showBannerInPos(int posID)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Same Java name as showBanner but with one int argument, so the activity needs a
        // showBanner overload that takes an int.
        activity.Call("showBanner", posID);
    }

    public void closeBanner()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("closeBanner");
    }

    // Insterstitial 0
    public void showInsterstitial()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("showInterstitial");
    }

    // Insterstitial 1
    public void showInsterstitialInPos(int posID)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("showInterstitial", posID);
    }

    public void purchase(string purchaseID)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("purchase", purchaseID);
    }

    public void rate()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("rate");        
    }

    public void share()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("share");
    }

    public void showInfo(string str)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("showInfo", str);
    }

    public void exitGame()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // The C# name differs from the Java one: exiting goes through the activity's showExit
        // method, which decides what to show or do.
        activity.Call("showExit");
    }

    public void submitScore(string leaderboradID, int score)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Both values are passed in this order, so the Java submitScore must take a string and
        // then an int.
        activity.Call("submitScore", leaderboradID, score);
    }

    public void showLeaderboards()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("showLeaderboards");
    }
    //H5
    public void Button_H5Show()
    {
    }
    public void Button_H5()
    {
    }
    public void Button_H5Close()
    {
    }
    //Androidpush
    public void Button_PushShow()
    {
        // Both push buttons only show the default interstitial, with no position argument.
        showInsterstitial();
    }
    public void Button_PushShow1()
    {
        showInsterstitial();
    }
    public void Button_Push()
    {
    }
    public void Button_PushClose()
    {
    }    
}
