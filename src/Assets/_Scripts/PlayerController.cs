/*
 * Holds the player's movement, facing and state string, and on request launches word attacks.
 * CreateWordAttack spawns one WordAttack per entry in wordManager.targetList at the player's
 * current position, each carrying playerText and flySpeed.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public readonly string Idle = "Idle", Walking = "Walking", Attacking = "Attacking";
    public string state;
    public string playerText;
    public float speed;
    public float flySpeed;
    public WordManager wordManager;

    public void MoveTowards(Vector3 direction)
    {
        direction.Normalize();
        // The vector is normalized first so speed does not depend on the input's length, and a
        // near-zero vector becomes zero so the player stays put. At speed 3 and 0.05 s frames, ten
        // frames move 1.5 units.
        transform.position += direction * speed * Time.deltaTime;
    }

    public void RotateTowards(Vector3 direction)
    {
        transform.rotation = Quaternion.LookRotation(direction);
    }

    public void ChangeState(string newState)
    {
        state = newState;
    }

    public void CreateWordAttack()
    {
        // With an empty target list, no attack object is created.
        foreach (GameObject target in wordManager.targetList)
        {
            GameObject attackObject = new GameObject("WordAttack");
            attackObject.transform.position = transform.position;
            attackObject.AddComponent<WordComponent>();
            attackObject.AddComponent<SphereCollider>();
            WordAttack wordAttack = attackObject.AddComponent<WordAttack>();
            wordAttack.textObject = attackObject.AddComponent<TextMesh>();
            wordAttack.displayText = attackObject;
            wordAttack.flySpeed = flySpeed;
            wordAttack.Setup(playerText, target, wordManager);
        }
    }
}
