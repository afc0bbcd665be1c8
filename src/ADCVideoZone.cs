using UnityEngine;

/// Base class for video zones.
public class ADCVideoZone {
	/// The type of the video zone
	public ADCVideoZoneType zoneType;
	/// The zone identifier associated with the video zone.
	public string zoneId = string.Empty;

    /// <summary>
    /// Sets both fields; the empty default for zoneId only holds until this constructor runs.
    /// </summary>
    public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType) {
        zoneId = newZoneId;
        zoneType = newVideoZoneType;
    }
}
