/*
 * Turns the object to face target every frame, either rotating gradually by at most lerpSpeed
 * radians per second or snapping with LookAt. Each axis can be locked.
 */
using UnityEngine;

public class LookTowardsComponent : MonoBehaviour
{
    public Transform target;
    public bool lerp;
    public float lerpSpeed;
    public bool lockX = false, lockY = false, lockZ = false;


    void Update()
    {
        if(lerp)
        {
            Vector3 dirVec = target.position - transform.position;//get the direction vector from enemy to target

            // Zeroing a component of the direction flattens the aim; for example, lockY keeps the
            // turn horizontal.
            if (lockX)
                dirVec.x = 0;
            if (lockY)
                dirVec.y = 0;
            if (lockZ)
                dirVec.z = 0;

            Vector3 newDir = Vector3.RotateTowards(transform.forward, dirVec, lerpSpeed * Time.deltaTime, 0.0f);

            transform.rotation = Quaternion.LookRotation(newDir);
        }
        else
        {
            // Captures the angles before LookAt so that locked axes can be restored to their
            // values from before this frame.
            Vector3 eulerAngles = transform.rotation.eulerAngles;

            transform.LookAt(target);
            if (lockX)
                transform.rotation = Quaternion.Euler(eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            if (lockY)
                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, eulerAngles.y, transform.rotation.eulerAngles.z);
            if (lockZ)
                transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, eulerAngles.z);
        }
    }
}
