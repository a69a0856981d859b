/*
 * Holds the shared word types, the list of enemies in range, and the projectile that carries a
 * typed word to an enemy. Setup capitalises the text, maps it to a HardCodedWord when it matches a
 * name exactly, then waits a random delay before flying at the target. On contact, a rhyme removes
 * the enemy from the manager's list and destroys it; the projectile is destroyed either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public struct TargetInfo
{
    public GameObject target;
    public HardCodedWord word;
}

public enum Player_Direction { Left, Right, Forward, Back};
/// <summary>
/// Values start at 1, so a default of 0 names no word and never rhymes.
/// </summary>
public enum HardCodedWord { Bad = 1, Sad, Fee, Knee, Hate, Late }

public class WordAttack : MonoBehaviour
{
    public TextMesh textObject;
    public GameObject enemyTarget;
    public GameObject displayText;
    public WordManager wordManager;
    public bool isFlying;
    public float flySpeed;

    void Start()
    {
        
    }
	
	void Update ()
    {
        if(isFlying)
            if (enemyTarget != null)
                transform.position = Vector3.MoveTowards(transform.position, enemyTarget.transform.position, flySpeed * Time.deltaTime);
	}

    public void Setup (string text, GameObject target, WordManager wmRef)
    {
        text = text.ToLower();
        // Capitalises only the first letter, so "bAD" becomes "Bad", which matches the enum names.
        string capText = ""; capText += char.ToUpper(text[0]);
        for (int i = 1; i < text.Length; i++)
            capText += text[i];

        wordManager = wmRef;

        textObject.text = capText;
        enemyTarget = target;
        displayText.GetComponent<TextMesh>().text = capText;
        // Text that matches no name leaves the word unchanged.
        if(System.Enum.IsDefined(typeof(HardCodedWord), capText))
            GetComponent<WordComponent>().word = (HardCodedWord)System.Enum.Parse(typeof(HardCodedWord), capText);
        isFlying = false;
        StartCoroutine("WaitToFly");
    }

    public void GetWord (string i)
    {
    }

    IEnumerator WaitToFly()
    {
        yield return new WaitForSeconds(Random.Range(.4f, 1.2f));

        isFlying = true;
    }
    public void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject == enemyTarget)
        {
            if (enemyTarget.GetComponent<WordComponent>().IsRhyme( GetComponent<WordComponent>().word ))
            {
                wordManager.targetList.Remove(enemyTarget);
                enemyTarget.GetComponent<WordEnemy>().DestroyOwner();
            }
            Destroy(gameObject);
        }
    }
}

public class WordManager : MonoBehaviour
{
    public List<GameObject> targetList = new List<GameObject>();

    public void AddTarget(GameObject target)
    {
        // Duplicates are skipped, so a single removal fully clears a target.
        if (!targetList.Contains(target))
            targetList.Add(target);
    }

    public void RemoveTarget(GameObject target)
    {
        targetList.Remove(target);
    }
}
