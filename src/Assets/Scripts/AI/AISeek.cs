/*
 * Moves the object straight toward target at velocity units per second, and snaps onto it once it
 * is within one frame's step. With no target, it does nothing.
 */
using UnityEngine;

public class AISeek : MonoBehaviour
{
    public float velocity;
    public Transform target;

	public void Update ()
    {
        if (target == null)
            return;

        Vector3 dirVec = target.position - transform.position;
        dirVec.Normalize();

        float distTraveled = velocity * Time.deltaTime;

        transform.position += dirVec * distTraveled;
		
        if(Vector3.Distance(transform.position, target.position ) <= distTraveled)
        {
            transform.position = target.position;
        }
	}
}
