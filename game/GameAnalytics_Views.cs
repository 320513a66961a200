/// <summary>
/// Screen views logged by GoogleAnalytics, in scene build order.
/// </summary>
public enum GameAnalytics_Views
{
	MainMenuScene,
	SelectionScene,
	GamePlay
}
