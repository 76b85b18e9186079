// Stand-in for Unity Ads (not the real UnityEngine.Advertisements): ready once initialized, and a shown video plays to its end.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported
		{
			get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; }
		}

		public static bool isInitialized { get { return initialized; } }

		public static void Initialize(string gameId, bool testMode = false)
		{
			initialized = true;
		}

		public static bool IsReady() { return initialized; }
		/// <summary>
		/// The placement is ignored here, unlike Unity Ads, which reports readiness for each
		/// placement separately.
		/// </summary>
		public static bool IsReady(string placementId) { return initialized; }

		public static void Show() { Show(null, null); }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			string placement = placementId == null ? "video" : placementId;
			ShowResult result;
			if (!initialized)
			{
				Engine.print_line("ad: unity not ready (" + placement + ")");
				result = ShowResult.Failed;
			}
			else
			{
				Engine.print_line("ad: unity video (" + placement + ")");
				result = ShowResult.Finished;
			}
			if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(result);
		}
	}
}
