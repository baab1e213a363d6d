/*
 * Fires scene-configured events on calendar dates: Awake publishes the instance, and RenovarDia
 * invokes every entry whose day and month match CalendarioRelogio's current date.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class EventoData
{
    public int dia;
    public int mes;
    public UnityEvent evento;
}

public class EventosDiaData : MonoBehaviour
{
    public static EventosDiaData Instancia;

    public EventoData[] eventos;

    private void Awake()
    {
        Instancia = this;
    }

    //Chamado pelo calendario quando o dia comeca
    public void RenovarDia()
    {
        for (int i = 0; i < eventos.Length; i++)
        {
            // Every matching entry fires, in array order.
            if (eventos[i].dia == CalendarioRelogio.Instancia.dia && eventos[i].mes == CalendarioRelogio.Instancia.mes)
            {
                eventos[i].evento.Invoke();
            }
        }
    }
}
