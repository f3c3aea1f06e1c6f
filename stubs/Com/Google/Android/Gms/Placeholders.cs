// Stand-in for types of the Google Play services bindings that only the plugin's interface files in
// src/ name; nothing calls them, so they are declared empty.
namespace Com.Google.Android.Gms.Common.Api {
	public class Status { }
	public class PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats {
	public class Stats_LoadPlayerStatsResultObject { }
}
