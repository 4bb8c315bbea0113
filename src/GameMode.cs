/// <summary>
/// An enum with a single game mode, CareerMode.
/// </summary>
public enum GameMode
{
	CareerMode
}
