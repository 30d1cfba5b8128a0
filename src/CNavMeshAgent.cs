/*
 * Wraps one NavMeshAgent for its owner: InitNma finds or adds the agent and sets its speed and
 * radius, and the other calls act through _Nma. The getters give a zero vector or false while it
 * is unset. Several calls set a new speed before acting, and that speed stays for later paths
 * until changed.
 */
using UnityEngine;

/// <summary>
/// Wraps the owner's NavMeshAgent. InitNma binds it (adding one when the owner has none); calls
/// before that do nothing.
/// </summary>
public class CNavMeshAgent
{
	public NavMeshAgent _Nma;
	public float _fRadius;

	public void InitNma(GameObject go, float speed, float radius)
	{
		_Nma = go.GetComponent<NavMeshAgent>();
		if (!_Nma) _Nma = go.AddComponent<NavMeshAgent>();
		_Nma.speed = speed;
		_Nma.radius = radius;
		_fRadius = radius;
	}

	public void Switch(bool on)
	{
		if (!_Nma) return;
		_Nma.enabled = on;
	}

	/// <summary>
	/// The speed is set before the destination so the new path is walked at that speed.
	/// </summary>
	public void SetDestination(Vector3 pos, float speed)
	{
		if (!_Nma) return;
		_Nma.speed = speed;
		_Nma.SetDestination(pos);
	}

	public Vector3 GetDestination()
	{
		return _Nma ? _Nma.destination : Vector3.zero;
	}

	public void setSpeed(float speed)
	{
		if (!_Nma) return;
		_Nma.speed = speed;
	}

	public Vector3 getVelocity()
	{
		return _Nma ? _Nma.velocity : Vector3.zero;
	}

	public void Move(Vector3 offset)
	{
		if (!_Nma) return;
		_Nma.Move(offset);
	}

	public void Move(Vector3 offset, float speed)
	{
		if (!_Nma) return;
		_Nma.speed = speed;
		_Nma.Move(offset);
	}

	public void ResetPath()
	{
		if (!_Nma) return;
		_Nma.ResetPath();
	}

	public void PathStop()
	{
		if (!_Nma) return;
		_Nma.Stop();
	}

	/// <summary>
	/// Stop only forwards to PathStop; Resume lets the agent go on along its path.
	/// </summary>
	public void Stop()
	{
		PathStop();
	}

	public void Resume()
	{
		if (!_Nma) return;
		_Nma.Resume();
	}

	public void updatePos(bool on)
	{
		if (!_Nma) return;
		_Nma.updatePosition = on;
	}

	public bool getUpdatePos()
	{
		return _Nma && _Nma.updatePosition;
	}

	// Without a type (invulnerable, passing through), the actor avoids nothing.
	public void setObstacleAvoidanceType(ActorType eActorType, MonType eMonType, ObstacleAvoidanceType type = ObstacleAvoidanceType.NoObstacleAvoidance)
	{
		if (!_Nma) return;
		_Nma.obstacleAvoidanceType = type;
	}
}
