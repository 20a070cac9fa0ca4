// Plain stand-in for the Google Mobile Ads plug-in: no ad network is reached. An ad loads at once
// when asked, raising the events the network would; Show raises the opened and closed events.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		AdRequest() { }

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder SetBirthday(DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	/// <summary>What a banner and an interstitial share: loading and the events around it.</summary>
#pragma warning disable CS0067 // AdLeftApplication and AdFailedToLoad: the player never leaves the program, and no load fails
	public abstract class Ad
	{
		protected bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		/// <summary>Loads at once; no request fails here.</summary>
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected void Open()
		{
			UnityEngine.Debug.Log("[ad stand-in] " + GetType().Name + " shown");
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }
		public bool IsLoaded() => loaded;
		/// <summary>Shows a loaded ad once; it must be loaded again before it can show again.</summary>
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Open();
		}
	}
}
