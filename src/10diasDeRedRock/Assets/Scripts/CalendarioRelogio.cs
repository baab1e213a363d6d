/*
 * A singleton clock and calendar. While cicloAnda is set, each frame advances cicloDia by frame
 * time until it passes tempoDia seconds, and during that time it keeps the portal spawning and
 * shoppers active. IniciarCiclo starts a day. When the day ends, the day counter advances, the
 * portal's clients are cleared and the report panel opens. The dial hand rotates with cicloDia,
 * days run from 1 to 28 and months from 1 to 4 before rolling over.
 */
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class CalendarioRelogio : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can read it from their Start on.
    /// </summary>
    public static CalendarioRelogio Instancia;

    public int dia;
    public int mes;
    public int ano;

    public bool cicloAnda;
    public UnityEvent eventosInicioDia;

    [Header("Em minutos")]
    public float tempoDia;
    public float cicloDia;
    private float tempoParaGraus;

    public GameObject ponteiro;

    public Image mostradorMes;
    public Sprite[] meses;

    public Text mostradorDia;

    private RectTransform ponteiroTrans;

    private Portal portal;

    /// <summary>
    /// Guards the once-per-day setup in Update; it is cleared when the day ends.
    /// </summary>
    public bool alarme;
    private List<Totens> totens = new List<Totens>();

    public Transform paiTotens;

    public GameObject relatorio;

    private void Awake()
    {
        Instancia = this;
    }

    void Start()
    {
        if (paiTotens != null)
        {
            foreach (Transform filho in paiTotens)
            {
                totens.Add(filho.gameObject.GetComponent<Totens>());
            }
        }
        portal = Portal.Instancia;
        // Degrees per second for the hand, computed before tempoDia is converted. With tempoDia 5,
        // 360 / 300 = 1.2 degrees per second, which is one full turn per day.
        tempoParaGraus = 360/(tempoDia * 60);
        ponteiroTrans = ponteiro.GetComponent<RectTransform>();
        tempoDia = tempoDia * 60;
        cicloDia = 0;

    }
    public void IniciarCiclo()
    {
        cicloAnda = true;
        // Resets FinancasePlasma's daily state before the start-of-day events run.
        FinancasePlasma.ResetarDia();
        eventosInicioDia.Invoke();
    }

    void Update()
    {
        // Month 5 wraps to 1 and the year increments; this runs before the sprite lookup so that
        // meses[mes - 1] stays within indices 0–3.
        if (mes == 5)
        {
            mes = 1;
            ano += 1;
        }
        if (mostradorMes.sprite != meses[mes - 1])
        {
            mostradorMes.sprite = meses[mes - 1];
        }
        if (cicloAnda)
        {

            // The day runs while cicloDia is at most tempoDia. Its first frame (alarme false)
            // renews the totens, the day's events and the portal's spawn rate, then starts the
            // portal timer.
            if (cicloDia <= tempoDia)
            {
                mostradorDia.text = dia.ToString();
                cicloDia += Time.deltaTime;
                portal.instanciar = true;
                MovimentoNav.Comprando = true;
                Fila.Comprando = true;
                if (!alarme)
                {
                    for (int i = 0; i < totens.Count; i++)
                    {
                        totens[i].Renovar();
                    }
                    EventosDiaData.Instancia.RenovarDia();
                    portal.CalcularSpawnRate();
                    portal.ligarTimer = true;
                    
                    alarme = true;
                }

            }
            else
            {
                // Runs once when the time passes tempoDia: it stops shopping and the portal timer,
                // rewinds the clock, advances dia, clears the portal's clients and opens the
                // report.
                cicloAnda = false;
                MovimentoNav.Comprando = false;
                Fila.Comprando = false;
                alarme = false;
                portal.ligarTimer = false;
                cicloDia = 0;
                dia += 1;
                portal.clientes.Clear();
                relatorio.SetActive(true);
            }
            // Day 29 becomes day 1 of the next month, so each month has 28 days.
            if (dia == 29)
            {
                dia = 1; 
                mes += 1;
            }

            if (mes == 5)
            {
                mes = 1;
                ano += 1;
            }


        }
        else
        {
            // The portal does not spawn outside a running day.
            portal.instanciar = false;
        }
        // The negative angle turns the hand clockwise; when cicloDia returns to 0 at day end, the
        // hand goes back to its starting angle.
        ponteiroTrans.rotation = Quaternion.Euler(0, 0, cicloDia * -tempoParaGraus);
    }
}
