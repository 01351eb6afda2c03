// Stand-in for the Google Mobile Ads plug-in, the AdMob network: no ad is fetched. A load
// finishes on the next frame, and Show plays a loaded video at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdRewarded, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool ready;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			Engine.later.Add (() => {
				ready = !string.IsNullOrEmpty (adUnitId);
				if (ready)
					OnAdLoaded?.Invoke (this, EventArgs.Empty);
				else
					OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "no ad unit id was given" });
			});
		}

		public bool IsLoaded () { return ready; }

		public void Show ()
		{
			if (!ready)
				return;
			ready = false;
			Console.WriteLine ("ad: rewarded video plays");
			OnAdOpening?.Invoke (this, EventArgs.Empty);
			OnAdStarted?.Invoke (this, EventArgs.Empty);
			OnAdRewarded?.Invoke (this, EventArgs.Empty);
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
}
