// Stand-in for the AdColony SDK: not the SDK and no ad service. A configured zone has a video while
// an ad is on offer, and playing one reports at once that it finished with its reward.
using System;
using System.Linq;

public static class AdColony {
	/// Whether the ad service has videos on offer; on by default.
	public static bool offered = true;
	static string[] zones = new string[0];

	public static void Configure(string appId, params string[] zoneIds) { zones = zoneIds; }

	public static bool IsVideoAvailable(string zoneId) { return offered && zones.Contains(zoneId); }

	/// Plays the zone's video; finished gets whether it was watched to the end, so earning the reward.
	public static void ShowVideo(string zoneId, Action<bool> finished) { finished(IsVideoAvailable(zoneId)); }
}
