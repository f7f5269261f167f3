// Stand-in for the Unity Ads plug-in: no ad service is reached and no ad is shown. By default the
// ad is ready and answers Finished, as a viewer who watches it to the end; only a test's own call
// may make it not ready, Skipped or Failed.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static bool ready = true;
		static ShowResult result = ShowResult.Finished;

		// For tests: how the next ads answer.
		public static void Answer (bool isReady, ShowResult showResult) {
			ready = isReady;
			result = showResult;
		}
		public static bool IsReady (string placementId) {
			return ready;
		}
		public static void Show (string placementId, ShowOptions options) {
			options.resultCallback (result);
		}
	}
}
