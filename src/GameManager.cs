/// <summary>
/// State shared by the scene scripts. One instance lives for the whole run, so what play sets is
/// still there when the level screen loads.
/// </summary>
public class GameManager
{
	public static readonly GameManager Instance = new GameManager ();

	public bool firstTime;
	public bool levelComplete;
	public bool gameOver;
	public bool pause;
	public int rings_collected;
}
