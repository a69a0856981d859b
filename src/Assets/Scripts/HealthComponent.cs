/*
 * Tracks integer health against a maximum. Increase and SetCurrent clamp to max, while Decrease
 * has no lower bound, so IsDead reports zero or below.
 */
using UnityEngine;

public class HealthComponent : MonoBehaviour
{
    [SerializeField]
    private int current;
    [SerializeField]
    private int max;

    public float GetFraction()
    {
        return (float)current / max;
    }

    public bool IsDead()
    {
        return current <= 0;
    }

    public void Increase(int value)
    {
        current += value;
        current = current <= max ? current : max;
    }

    public void Decrease(int value)
    {
        current -= value;
    }

    public void SetCurrent(int value)
    {
        current = value;
        current = current <= max ? current : max;
    }

    public void SetMax(int value, bool adjust = false)
    {
        if(adjust)
        {
            float frac = GetFraction();

            max = value;

            // Keeps the same fraction, truncated: 7 of 10 raised to a max of 15 gives
            // (int)(0.7*15), which is 10.
            current = (int)(frac * max);
        }
        else
        {
            max = value;
        }
    }
}
