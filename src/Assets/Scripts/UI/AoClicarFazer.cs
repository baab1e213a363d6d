/*
 * Invokes the eventos assigned in the inspector whenever this object's collider is clicked.
 */
using UnityEngine;
using UnityEngine.Events;

public class AoClicarFazer : MonoBehaviour
{
    public UnityEvent eventos;

    private void OnMouseDown()
    {
        eventos.Invoke();
    }
}
