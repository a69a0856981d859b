/*
 * Moves the object toward the current patrol point at velocity units per second, then snaps onto
 * it and advances to the next point, wrapping to the first after the last.
 */
using UnityEngine;

public class AIPatrol : MonoBehaviour
{
    public float velocity;
    public Transform[] points;

    private int currentPoint = 0;

    public Transform GetCurrentPoint()
    {
        return points[currentPoint];
    }

	// Update is called once per frame
	public void Update ()
    {
        Transform target = points[currentPoint];

        if (target == null)
            return;

        Vector3 dirVec = target.position - transform.position;
        dirVec.Normalize();

        float distTraveled = velocity * Time.deltaTime;

        transform.position += dirVec * distTraveled;

        // Within one step of the point, it snaps there so it cannot overshoot: for example, 0.1
        // left with a 0.2 step.
        if(Vector3.Distance(transform.position, target.position) <= distTraveled)
        {
            transform.position = target.position;

            currentPoint++;
            if(currentPoint >= points.Length)
                currentPoint = 0;
        }
	}
}
