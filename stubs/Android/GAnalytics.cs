// Stand-in for the app's Google Analytics client (GAnalytics): no analytics service is reachable, so
// each hit is written to the log.
using System;

namespace Lordaria
{
	public class GAnalytics
	{
		static readonly GAnalytics instance = new GAnalytics();

		public static GAnalytics GetInstance() { return instance; }

		void Hit(string kind, params object[] values) { Console.WriteLine("GAnalytics {0}: {1}", kind, string.Join(" | ", values)); }

		public void initialize(int dispatchPeriod, Android.Content.Context context) { Hit("initialize", dispatchPeriod); }
		public void trackScreen(string screenName) { Hit("screen", screenName); }
		public void trackFollowMode(int eventId, string mode, string action) { Hit("follow mode", eventId, mode, action); }
		public void trackLinkActivation(int eventId, string link) { Hit("link", eventId, link); }
		public void trackKeyActivationOK(int eventId) { Hit("key activation OK", eventId); }
		public void trackKeyActivationFAIL(int eventId) { Hit("key activation FAIL", eventId); }
		public void trackMapType(int eventId, string mapType, string label) { Hit("map type", eventId, mapType, label); }
	}
}
