/*
 * Exposes Start, OnEnable and OnDisable as inspector-assigned UnityEvents, invoking each when
 * Unity sends the matching message. The null checks skip events that were never assigned.
 */
using UnityEngine;
using UnityEngine.Events;

public class AoLigarDesligar : MonoBehaviour
{
    public UnityEvent start;
    public UnityEvent enable;
    public UnityEvent disable;

    void Start()
    {
        if (start != null)
        {
            start.Invoke();
        }
    }

    void OnEnable()
    {
        if (enable != null)
        {
            enable.Invoke();
        }
    }

    void OnDisable()
    {
        if (disable != null)
        {
            disable.Invoke();
        }
    }
}
