using UnityEngine;

namespace com.dev.util.lib.Pathfinding
{
	/// <summary>
	/// Walks its waypoints in order, back to waypoint 0 after the last. currentWaypoint is the one
	/// it heads for or stands at; checkMove is true while travelling and false once there. It
	/// leaves for the next one on a later frame, and only while move is true.
	/// </summary>
	public class WaypointAgent : MonoBehaviour
	{
		public Transform[] waypoints;
		public float speed = 2f;
		public bool move = true;
		public bool checkMove;
		public int currentWaypoint;

		protected virtual void Start()
		{
			checkMove = true;
		}

		private void Update()
		{
			if (checkMove)
			{
				Vector3 target = waypoints[currentWaypoint].position;
				transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
				if (Vector3.Distance(transform.position, target) < 0.001f)
				{
					checkMove = false;
				}
			}
			else if (move)
			{
				currentWaypoint = (currentWaypoint + 1) % waypoints.Length;
				checkMove = true;
			}
		}
	}
}
