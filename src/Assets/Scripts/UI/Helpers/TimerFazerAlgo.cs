/*
 * Invokes eventoTimer every timer seconds, counting down only while
 * CalendarioRelogio.Instancia.cicloAnda is true, so pausing the cycle pauses the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TimerFazerAlgo : MonoBehaviour
{
    public UnityEvent eventoTimer;
    public float timer;
    float tempoTimer; 
    CalendarioRelogio master;
    bool contar;

    void Start()
    {
        master = CalendarioRelogio.Instancia;
        contar = master.cicloAnda;
        // tempoTimer keeps the starting interval for each reload.
        tempoTimer = timer;
    }

    void Update()
    {
        contar = master.cicloAnda;

        if (contar == true)
        {
            timer -= Time.deltaTime;
        }

        if(timer <= 0 && contar)
        {
            eventoTimer.Invoke();
            // Any overshoot past zero is dropped when the timer is reloaded.
            timer = tempoTimer;
        }
    }
}
