// Stand-in for the Heyzap ad SDK: no ad network is reached. Once HeyzapAds.Start has run, ads are
// available and Show plays one at once, telling its listener what happened; each prints what it shows.
using System;

namespace Heyzap
{
	public class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
		}

		// No ad stays on screen, so there is never one to close.
		public static bool OnBackPressed()
		{
			return false;
		}

		// Plays an ad at once: the listener hears each state in turn, or "failed" before Start.
		internal static void Play(string kind, Action<string, string> tell, params string[] states)
		{
			if (!started)
			{
				tell("failed", "default");
				return;
			}
			Console.WriteLine("[Heyzap] " + kind + " shown");
			foreach (string state in states)
			{
				tell(state, "default");
			}
		}

		public static void ShowMediationTestSuite()
		{
			Console.WriteLine("[Heyzap] mediation test suite");
		}
	}

	public class HZVideoAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Show()
		{
			HeyzapAds.Play("video ad", (state, tag) => listener?.Invoke(state, tag), "show", "hide");
		}
	}

	public class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		// Nothing to load: an ad is ready as soon as HeyzapAds.Start has run.
		public static void Fetch()
		{
		}

		public static bool IsAvailable()
		{
			return HeyzapAds.started;
		}

		public static void Show()
		{
			HeyzapAds.Play("rewarded video ad", (state, tag) => listener?.Invoke(state, tag),
				"show", "incentivized_result_complete", "hide");
		}
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_BOTTOM = "bottom";

		public string Position;
	}

	public class HZBannerAd
	{
		static string shownAt;

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			shownAt = options.Position;
			Console.WriteLine("[Heyzap] banner shown at " + shownAt);
		}

		public static void Hide()
		{
			if (shownAt != null)
			{
				Console.WriteLine("[Heyzap] banner hidden");
			}
		}

		public static void Destroy()
		{
			if (shownAt != null)
			{
				Console.WriteLine("[Heyzap] banner destroyed");
			}
			shownAt = null;
		}
	}
}
