namespace com.dev.util.lib.Pathfinding
{
	/// <summary>
	/// The bear's path, walked as any agent's.
	/// </summary>
	public class WaypointBear : WaypointAgent
	{
	}
}
