/*
 * Each frame, picks seeking when the target is within distanceBeforeSeek and patrolling otherwise,
 * calls that behaviour's Update itself, and aims the look component at whatever it is moving
 * toward.
 */
using UnityEngine;

public class AIController : MonoBehaviour
{
    public Transform target;

    [SerializeField]
    private LookTowardsComponent lookTowardsBehaviour;

    [SerializeField]    
    private AIPatrol patrolBehaviour;

    [SerializeField]
    private float distanceBeforeSeek;

    [SerializeField]
    private AISeek seekBehaviour;

	// Use this for initialization
	void Start ()
    {
        // Disabled so Unity does not also run their Update; only this controller drives them, once
        // per frame.
        patrolBehaviour.enabled = false;
        seekBehaviour.enabled = false;
        seekBehaviour.target = target;
	}
	
	// Update is called once per frame
	void Update ()
    {

        if(Vector3.Distance(target.position, transform.position) <= distanceBeforeSeek)
        {
            seekBehaviour.Update();
            lookTowardsBehaviour.target = target;
        }
        else
        {
            patrolBehaviour.Update();
            lookTowardsBehaviour.target = patrolBehaviour.GetCurrentPoint();
        }

    }
}
