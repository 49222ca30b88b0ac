// Stand-in for the Google Mobile Ads kit: an ad loads at once; showing one writes a log line, and
// an interstitial is closed at once after it shows and raises AdClosed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly string _adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			_adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("Ad: banner " + _adUnitId + " loaded");
		}

		public void Show()
		{
			Debug.Log("Ad: banner shown");
		}

		public void Hide()
		{
			Debug.Log("Ad: banner hidden");
		}

		public void Destroy()
		{
			Debug.Log("Ad: banner destroyed");
		}
	}

	public class InterstitialAd
	{
		readonly string _adUnitId;
		bool _loaded;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId)
		{
			_adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			_loaded = true;
			Debug.Log("Ad: interstitial " + _adUnitId + " loaded");
		}

		public bool IsLoaded()
		{
			return _loaded;
		}

		public void Show()
		{
			_loaded = false;
			Debug.Log("Ad: interstitial shown");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			_loaded = false;
		}
	}
}
