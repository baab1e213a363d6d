/*
 * Counts tempo down from each enable. When it reaches zero, the object is destroyed, or, if
 * destruir is off, the countdown is reset and the object is deactivated.
 */
using UnityEngine;

public class DisabDestruir : MonoBehaviour
{
    [Tooltip("Tempo para tomar acao do script")]
    public float tempo;
    float tempoGuardado;
    [Tooltip("Se ligado destroi o objeto senao so desabilita")]
    public bool destruir;

    void OnEnable()
    {
        // tempoGuardado keeps the configured duration, so resetting it on disable gives every
        // enable the full countdown.
        tempoGuardado = tempo;
        // With a zero time a warning is logged and the action happens on the first Update.
        if (tempo == 0)
        {
            Debug.Log("Coloque tempo em" + gameObject.name);
        }
    }

    void Update()
    {
        tempo -= Time.deltaTime;
        if (tempo <= 0)
        {
            if (destruir)
            {
                Destroy(this.gameObject);
            }
            else
            {
                tempo = tempoGuardado;
                this.gameObject.SetActive(false);
            }
        }
    }

    void OnDisable()
    {
        tempo = tempoGuardado;
    }
}
