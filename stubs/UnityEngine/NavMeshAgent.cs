// Stand-in for the Unity engine: NavMeshAgent, in UnityEngine as in Unity 4/5. There is no nav mesh:
// each frame after Update an enabled agent on an active object moves its transform straight toward
// its destination at speed, facing the way it goes. A disabled agent takes no destination and loses
// the one it had.
using System.Linq;

namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        internal Vector3 m_destination;
        internal bool m_hasPath;

        static NavMeshAgent() { UnityHost.Frame += Step; }

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled || m_destroyed)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            m_destination = target;
            m_hasPath = true;
            return true;
        }

        static void Step()
        {
            foreach (GameObject go in World.Objects.ToArray())
                foreach (NavMeshAgent a in go.m_components.OfType<NavMeshAgent>().ToArray())
                {
                    if (a.m_destroyed) continue;
                    if (!a.isActiveAndEnabled) { a.m_hasPath = false; continue; }
                    if (!a.m_hasPath || Time.deltaTime <= 0) continue;
                    Transform t = a.transform;
                    Vector3 from = t.position, to = Vector3.MoveTowards(from, a.m_destination, a.speed * Time.deltaTime);
                    t.position = to;
                    Vector3 flat = new Vector3(to.x - from.x, 0, to.z - from.z);
                    if (flat.sqrMagnitude > 1e-10f) t.rotation = Quaternion.LookRotation(flat);
                }
        }
    }
}
