// Stand-in for Unity's navigation (not the real NavMesh): an agent with no mesh moves its transform straight to its destination at its speed.
using System;

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 velocity = Vector3.zero;

		Vector3 target;
		bool has_path;
		bool stopped;

		public bool hasPath { get { return has_path; } }

		public float remainingDistance
		{
			get { return has_path ? Vector3.Distance(transform.position, target) : 0f; }
		}

		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			has_path = true;
			return true;
		}

		public void Stop()
		{
			stopped = true;
			velocity = Vector3.zero;
		}

		public void Resume()
		{
			stopped = false;
		}

		public void ResetPath()
		{
			has_path = false;
			velocity = Vector3.zero;
		}

		// Each frame: a straight step towards the destination, facing the way it goes (turning about y only).
		internal override void engine_update()
		{
			if (!enabled || !has_path || stopped)
			{
				return;
			}
			float dt = Time.deltaTime;
			if (dt <= 0f)
			{
				return;
			}
			Vector3 from = transform.position;
			Vector3 to_target = target - from;
			float left = to_target.magnitude;
			if (left <= stoppingDistance)
			{
				arrive();
				return;
			}
			float step = Math.Min(speed * dt, left - stoppingDistance);
			Vector3 move = to_target / left * step;
			transform.position = from + move;
			Vector3 flat = new Vector3(move.x, 0f, move.z);
			if (flat != Vector3.zero)
			{
				transform.rotation = Quaternion.LookRotation(flat);
			}
			velocity = move / dt;
			if (left - step <= stoppingDistance)
			{
				arrive();
			}
		}

		void arrive()
		{
			has_path = false;
			velocity = Vector3.zero;
		}
	}
}
