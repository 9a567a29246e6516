// Stand-in for the Facebook SDK's sharing: a share completes, unless a test's own call sets
// cancelShares, as if the player closed the share sheet.
using System;

namespace Facebook.Unity {
	public class ShareResult {
		public bool Cancelled;
		public string Error;
	}

	public static class FB {
		public static bool cancelShares;

		public static void ShareLink(Uri contentURL, Action<ShareResult> callback) {
			callback(new ShareResult { Cancelled = cancelShares });
		}
	}
}
