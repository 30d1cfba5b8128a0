// Stand-in for the Unity engine: NavMeshAgent and NavMeshHit; with no navigation mesh, an agent with a path walks
// straight to its destination at its speed each frame, turning to face its way, until it is there or stopped.
namespace UnityEngine
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

    public sealed class NavMeshAgent : Behaviour
    {
        Vector3 m_destination;
        bool m_hasPath;
        public Vector3 destination { get { return m_destination; } set { SetDestination(value); } }
        // As in Unity 4, a new destination also resumes a stopped agent.
        public bool SetDestination(Vector3 target) { m_destination = target; m_hasPath = true; isStopped = false; return true; }
        public bool hasPath { get { return m_hasPath; } }
        public float remainingDistance { get { return m_hasPath ? Vector3.Distance(transform.position, m_destination) : 0f; } }
        public void ResetPath() { m_hasPath = false; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public bool isStopped { get; set; }
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool updateRotation { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public int avoidancePriority { get; set; } = 50;
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public Vector3 velocity { get; set; }
        public void Move(Vector3 offset) { transform.position += offset; }

        internal override void EngineUpdate()
        {
            velocity = Vector3.zero;
            if (!enabled || !m_hasPath || isStopped || !updatePosition || Time.deltaTime <= 0f) return;
            Vector3 way = m_destination - transform.position;
            float left = way.magnitude - stoppingDistance;
            if (left <= 0.001f) return;
            Vector3 step = way.normalized * System.Math.Min(speed * Time.deltaTime, left);
            transform.position += step;
            velocity = step / Time.deltaTime;
            Vector3 flat = new Vector3(way.x, 0f, way.z);
            if (updateRotation && flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
        }
        // No navigation mesh here: the way is always clear, and the hit is the target.
        public bool Raycast(Vector3 targetPosition, out NavMeshHit hit)
        {
            hit = new NavMeshHit { position = targetPosition, distance = Vector3.Distance(transform.position, targetPosition) };
            return false;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }
}
