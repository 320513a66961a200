/// <summary>
/// Events logged by GoogleAnalytics.SendEvent.
/// </summary>
public enum GameAnalytics_Events
{
	InAppPurchased,
	LevelEnded,
	LevelStarted,
	VehicleSelected
}
