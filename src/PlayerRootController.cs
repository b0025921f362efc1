using UnityEngine;

/// <summary>
/// The player's root object ("Player"): it moves on the nav mesh with its agent.
/// </summary>
public class PlayerRootController : MonoBehaviour
{
    public NavMeshAgent agent;

    void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
    }
}
