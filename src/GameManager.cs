/// <summary>
/// Keeps the ad count for the whole run, across scene loads.
/// </summary>
public class GameManager {
	public static readonly GameManager Instance = new GameManager ();
	public int adcount;
}
