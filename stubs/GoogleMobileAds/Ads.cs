// Stand-in for Google Mobile Ads (an ad service, not rebuilt): a request that names the simulator
// as a test device loads at once, any other fails to load; showing an ad prints that it showed.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdSize { Banner }

	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		internal readonly List<string> testDevices = new List<string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				request.testDevices.Add(deviceId);
				return this;
			}

			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder SetBirthday(DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => request;
		}
	}

	// What a banner and an interstitial share.
	public class Ad
	{
		internal bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public void LoadAd(AdRequest request)
		{
			loaded = request.testDevices.Contains(AdRequest.TestDeviceSimulator);
			if (loaded)
				AdLoaded?.Invoke(this, EventArgs.Empty);
			else
				AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "only test devices get ads here" });
		}

		internal void Open()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }

		public void Show() => Console.WriteLine("Banner ad shown");
	}

	// Shows once per load.
	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }

		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			Console.WriteLine("Interstitial ad shown");
			Open();
		}

		// Releases the ad; it can't be shown after this.
		public void Destroy() => loaded = false;
	}
}
