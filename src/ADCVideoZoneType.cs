/// The kinds of AdColony zone that the game uses.
public enum ADCVideoZoneType {
	/// A rewarded video (value for value).
	V4VC,
}
