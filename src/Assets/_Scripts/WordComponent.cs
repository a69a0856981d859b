/*
 * Holds an object's word and decides rhymes. Only the Bad–Sad, Fee–Knee and Hate–Late pairs match,
 * in either order, so a word never rhymes with itself.
 */
using UnityEngine;

public class WordComponent : MonoBehaviour
{
    public HardCodedWord word;

    public bool IsRhyme(HardCodedWord other)
    {
        return
            ((word == HardCodedWord.Bad && other == HardCodedWord.Sad) ||
            (other == HardCodedWord.Bad && word == HardCodedWord.Sad ) ||
            word == HardCodedWord.Fee && other == HardCodedWord.Knee ||
            other == HardCodedWord.Fee && word == HardCodedWord.Knee ||
            word == HardCodedWord.Hate && other == HardCodedWord.Late ||
            other == HardCodedWord.Hate && word == HardCodedWord.Late);
    }
    
    /// <summary>
    /// Runs the same test, taking the word from another component.
    /// </summary>
    public bool IsRhyme(WordComponent other)
    {
        return IsRhyme(other.word);
    }
}
