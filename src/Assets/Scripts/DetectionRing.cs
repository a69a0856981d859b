/*
 * Acts as a trigger volume: enemies tagged EnemyWord have their text shown and are registered with
 * the word manager on entry, then hidden and unregistered on exit.
 */
using UnityEngine;

public class DetectionRing : MonoBehaviour {

    public WordManager wordManager;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.CompareTag("EnemyWord"))
        {
            coll.gameObject.GetComponent<WordEnemy>().DisplayText(true);
            // AddTarget ignores duplicates, so repeated entries keep only one list entry.
            wordManager.AddTarget(coll.gameObject);
        }
    }

    public void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.CompareTag("EnemyWord"))
        {
            coll.gameObject.GetComponent<WordEnemy>().DisplayText(false);
            wordManager.RemoveTarget(coll.gameObject);
        }
    }
}
