/*
 * Makes an animal flee when a Player-tagged collider enters its trigger and the animal is not
 * held: the NavMeshAgent is sent displacementDist units straight away from the player. The
 * isMoving flag drives the animator's IsMoving bool every frame, and any collider leaving the
 * trigger clears it.
 */
using UnityEngine;
using UnityEngine.AI;

public class Runaway : MonoBehaviour
{

    // To always be asset linked
    [SerializeField]
    public NavMeshAgent agent;
    [SerializeField]
    public float displacementDist = 5;
    // Leave these at the bottom
    [SerializeField]
    private Transform player;
    public bool isMoving;
    public bool isBeingHeld;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<PlayerMotor>(true).gameObject.transform;
        isMoving = false;
        animator = GetComponent<Animator>();
        if (agent == null)
        {
            if (!TryGetComponent<NavMeshAgent>(out agent))
            {
                Debug.LogWarning(gameObject.name + "needs a navmesh agent");
            }
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if (!isBeingHeld)
        {
            // Example: with the animal at (0,0,0), the player at (3,0,4) and displacementDist 5,
            // the direction is (0.6,0,0.8), which gives a target of (-3,0,-4).
            Vector3 directionToPlayer = (player.position - transform.position).normalized;
            if (other.CompareTag("Player"))
            {
                MoveToPos(transform.position - directionToPlayer * displacementDist);
                // isMoving is set even when MoveToPos set no destination because the agent was
                // disabled.
                isMoving = true;
            }
        }

    }

    public void MoveToPos(Vector3 pos)
    {
        if (agent.enabled)
        {
            // The target's height is replaced with the animal's own height plus 5 before it is
            // passed to the agent.
            pos.y = transform.position.y + 5;
            agent.SetDestination(pos);
            agent.isStopped = false;
        }
    }
    private void OnTriggerExit(Collider other)
    {
            // Every branch clears isMoving, so any collider leaving the trigger stops the walk
            // animation.
            if (isBeingHeld)
            {
                isMoving = false;
            }
            else if (agent.enabled)
            {
                isMoving = false;
            }
            else
            {
                isMoving = false;
            }
    }

    private void Update()
    {
        if (isMoving)
        {

            animator.SetBool("IsMoving", true);
        }
        else
        {
            animator.SetBool("IsMoving", false);
        }
    }

}
