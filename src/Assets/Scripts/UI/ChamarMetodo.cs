/*
 * Lets buttons or other scripts fire one of two inspector-assigned event lists, through Chamar or
 * ChamarOutros.
 */
using UnityEngine;
using UnityEngine.Events;

public class ChamarMetodo : MonoBehaviour
{
    public UnityEvent eventos;
    public UnityEvent outrosEventos;

    public void Chamar()
    {
        eventos.Invoke();
    }

    public void ChamarOutros()
    {
        outrosEventos.Invoke();
    }
}
