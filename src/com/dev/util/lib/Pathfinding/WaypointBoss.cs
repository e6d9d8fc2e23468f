using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
	/// <summary>
	/// A boss's path: it sets out from waypoint 0 toward waypoint 1, so coming back to 0 ends it.
	/// </summary>
	public class WaypointBoss : WaypointAgent
	{
		protected override void Start()
		{
			transform.position = waypoints[0].position;
			currentWaypoint = 1;
			base.Start();
		}
	}
}
