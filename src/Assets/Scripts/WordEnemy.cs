/*
 * Assigns the enemy a random word shown on its text object, and can toggle that text or destroy
 * the parent object.
 */
using UnityEngine;

public class WordEnemy : MonoBehaviour
{
    public GameObject displayText;
    // Use this for initialization
    void Start ()
    {
        // Integer Random.Range excludes 7, giving 1 to 6, each of which is a HardCodedWord value.
        GetComponent<WordComponent>().word = (HardCodedWord)Random.Range(1, 7);
        displayText.GetComponent<TextMesh>().text = GetComponent<WordComponent>().word.ToString();
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void DisplayText(bool show)
    {
        displayText.SetActive(show);
    }

    public void DestroyOwner()
    {
        Destroy(transform.parent.gameObject);
    }
}
