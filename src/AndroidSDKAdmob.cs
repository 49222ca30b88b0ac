/*
 * Shows Google Mobile Ads banners and interstitials from fixed ad unit IDs set in Awake.
 * Interstitials are kept in a reload cycle: Awake creates one without loading it, a show attempt
 * on an unloaded ad requests a fresh one, and closing a shown ad requests the next through
 * HandleAdClosed. Banners are built and loaded on demand, each replacing the previous one.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AndroidSDKAdmob : MonoBehaviour 
{
	public BannerView _BannerView;
	public InterstitialAd _InterstitialAd;

	private static AndroidSDKAdmob _Instance;

	private int adSwitch;

	private string bannerID;
	private string interstitialID;

	// Use this for initialization
	void Awake () {
		_Instance = this;
		DontDestroyOnLoad (_Instance.gameObject);
		
		bannerID = "ca-app-pub-0000000000000000/0000000000";
		
		interstitialID = "ca-app-pub-0000000000000000/1111111111";
		
		_InterstitialAd = new InterstitialAd (interstitialID);
		_InterstitialAd.AdClosed += HandleAdClosed;
	}

	public static AndroidSDKAdmob Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(AndroidSDKAdmob)) as AndroidSDKAdmob;
				if (_Instance == null)
				{
					GameObject container = new GameObject("_AndroidSDKAdmob");
					
					DontDestroyOnLoad(container);
					_Instance = container.AddComponent<AndroidSDKAdmob>();
				}
			}
			
			return _Instance;
		}
	}

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
	
	// Banner
	public void showBannerAD()
	{
		Debug.Log ("Show Banner0");
		Debug.Log ("Show Banner1");
		BannerView bv = new BannerView (bannerID, AdSize.Banner, AdPosition.Bottom);
		Debug.Log ("Show Banner2");
		AdRequest request = new AdRequest.Builder ().Build ();
		Debug.Log ("Show Banner3");
		// The new banner is loaded before the old one is destroyed, and only the latest is kept in
		// _BannerView.
		bv.LoadAd (request);
		Debug.Log ("Show Banner4");
		if (_BannerView != null) _BannerView.Destroy ();
		_BannerView = bv;
		Debug.Log ("Show Banner5");
	}
	
	public void hideBannerAD()
	{
		// Requires showBannerAD to have run first, since _BannerView is only assigned there.
		_BannerView.Hide ();
	}
	
	public void displayBannerAD()
	{
		_BannerView.Show ();
	}	

	// Insterstitial 
	public void showInterstitialAD()
	{
		if (_InterstitialAd.IsLoaded())
			_InterstitialAd.Show ();
		else
		{
			Debug.Log("Interstitial Ad is not ready");
			// Loading takes time, so this call shows nothing; a later call shows the ad once
			// IsLoaded turns true.
			requestIntersitialAD();
		}
    }
    public void requestIntersitialAD()
    {
        string _inter;
        if (adSwitch != 2)
        {
            Debug.Log("AdSwitch 1");
            _inter= interstitialID;
        }
        else 
        {
            Debug.Log("AdSwitch 2");
            _inter = interstitialID;
        }
        adSwitch++;
        // adSwitch cycles 0, 1, 2, 0: from 2 it becomes 3 and the modulo brings it back to 0.
        adSwitch = adSwitch % 3;
        _InterstitialAd.Destroy();
        _InterstitialAd = new InterstitialAd(_inter);
        // The handler belongs to the ad object, so each replacement needs it attached again, or
        // closing it would not start the next request.
        _InterstitialAd.AdClosed += HandleAdClosed;
        AdRequest request = new AdRequest.Builder().Build();
        _InterstitialAd.LoadAd(request);
		Debug.Log ("Request Insterstitial Ad1");
		 
      }

	public void HandleAdClosed(object sender, EventArgs args)
	{
		Debug.Log ("Insterstitial closed 0");		
		requestIntersitialAD();
	}
}
