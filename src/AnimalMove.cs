using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Sends the animal's agent round its path's waypoints, in order, while the agent is on.
/// </summary>
public class AnimalMove : MonoBehaviour
{
    public NavMeshAgent agent;
    public Path path;
    public bool isMoving;
    private int waypointIndex;

    private void Awake()
    {
        if (agent == null)
        {
            agent = GetComponent<NavMeshAgent>();
        }
    }

    private void Update()
    {
        if (!agent.enabled)
        {
            return;
        }
        // Within half a unit the waypoint counts as reached and the next one is taken.
        if (isMoving && agent.remainingDistance < 0.5f)
        {
            waypointIndex = (waypointIndex + 1) % path.waypoints.Count;
            isMoving = false;
        }
        if (!isMoving)
        {
            agent.SetDestination(path.waypoints[waypointIndex].position);
            isMoving = true;
        }
    }
}
