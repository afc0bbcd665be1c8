using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the game's AdColony zones by key and plays their rewarded videos.
/// </summary>
public static class ADCAdManager {

	private static Dictionary<string, ADCVideoZone> zones = new Dictionary<string, ADCVideoZone>() {
		{ "V4VCZone1", new ADCVideoZone("vz00000000000000000001", ADCVideoZoneType.V4VC) },
		{ "V4VCZone2", new ADCVideoZone("vz00000000000000000002", ADCVideoZoneType.V4VC) },
		{ "V4VCZone3", new ADCVideoZone("vz00000000000000000003", ADCVideoZoneType.V4VC) },
	};

	static ADCAdManager() {
		AdColony.Configure("app00000000000000000000", zones.Values.Select(zone => zone.zoneId).ToArray());
	}

	public static bool IsVideoAvailableByZoneKey(string key) {
		return AdColony.IsVideoAvailable(zones[key].zoneId);
	}

	// finished gets whether the video was watched to the end
	public static void PlayVideoByZoneKey(string key, Action<bool> finished) {
		AdColony.ShowVideo(zones[key].zoneId, finished);
	}
}
