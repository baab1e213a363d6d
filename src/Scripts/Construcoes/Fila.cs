/*
 * Manages a shop's waiting line: EntrarFila sends each customer to the spot matching its place in
 * the queue, or to the portal exit when every spot is taken. While the static Comprando flag is
 * set and ciclo is true, Update times the current buyer (or the front customer) once it is near
 * its spot. When atualizarFila elapses, Update calls CicloCompra.Sair, which calls AndarFila to
 * move the front customer to the counter and shift the rest forward. The shop's parent is listed
 * in Portal's lojas from Start until it is disabled.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fila : MonoBehaviour
{
    public Queue<GameObject> fila = new Queue<GameObject>();
    /// <summary>
    /// Static, so shared by every queue; each queue overwrites it with the calendar's cycle flag
    /// only in its own Start.
    /// </summary>
    public static bool Comprando;
    public float preco;
    public int andarSala;
    public Transform[] locaisFila;
    private MovimentoNav clienteMov;
    public Transform localcompra;

    [Header("timer")]

    public bool ciclo;
    public float atualizarFila;
    private float tempoFila;
    private CicloCompra compras;

    void Start()
    {
        if (preco == 0)
        {
            // A zero price is replaced by 1.
            preco = 1;
        }
        Comprando = CalendarioRelogio.Instancia.cicloAnda;
        ciclo = true;
        compras = localcompra.gameObject.GetComponent<CicloCompra>();
        Portal.Instancia.lojas.Add(transform.parent.gameObject);
    }

    private void OnDisable()
    {
        Portal.Instancia.lojas.Remove(transform.parent.gameObject);
        if (fila.Count > 0)
        {
            // Every waiting customer rolls a new choice before the queue is emptied.
            foreach (var cara in fila)
            {
                if (cara != null)
                {
                    cara.GetComponent<IAEscolhas>().RolarDado();
                }
            }
            fila.Clear();
        }
    }

    public void EntrarFila(GameObject procurador)
    {
        // Admits while the count is below the number of spots; with 3 spots the third customer
        // joins at count 2 and the fourth is sent to the exit.
        if (fila.Count <= locaisFila.Length - 1)
        {
            var IndexLocaldeFila = 0;
            fila.Enqueue(procurador);
            clienteMov = procurador.GetComponent<MovimentoNav>();
            // After enqueuing, the index equals the old count, i.e. the customer's place in line.
            IndexLocaldeFila = fila.ToList().IndexOf(procurador);
            clienteMov.DefinindoLocal(locaisFila[IndexLocaldeFila]);
        }else
        {
            clienteMov = procurador.GetComponent<MovimentoNav>();
            if(Portal.Instancia.saida != null)
            {
                clienteMov.DefinindoLocal(Portal.Instancia.saida.transform);
            }
        }
    }

    public void AndarFila()
    {
        // clienteMov is only set once someone has joined through EntrarFila, so the line cannot
        // advance before that.
        if (fila.Count > 0 && compras != null && clienteMov != null)
        {
            clienteMov = fila.Peek().GetComponent<MovimentoNav>();

            compras.ComprandoLoja(fila.Peek());
            clienteMov.DefinindoLocal(localcompra);

            fila.Dequeue();

            var IndexDeFila = 0;

            // Remaining customers shift one spot forward: the new front goes to locaisFila[0], the
            // next to [1], and so on.
            foreach (var cara in fila)
            {
                IndexDeFila += 1;
                cara.GetComponent<MovimentoNav>().DefinindoLocal(locaisFila[IndexDeFila - 1]);
            }
        }
    }

    private float distancia;
    void Update()
    {
        if (Comprando)
        {
            if (ciclo)
            {
                // distancia is buyer-to-counter while someone is buying, otherwise front customer
                // to the first spot; an empty queue forces 2 so the timer cannot fire.
                if (compras.comprador != null)
                {
                    distancia = Vector3.Distance(compras.comprador.transform.position, compras.gameObject.transform.position);
                }
                else
                {
                    if (fila.Count > 0)
                    {
                        // With no buyer, time builds up for the front customer even while it is
                        // still walking, but it is only spent once that customer is within 1.5
                        // units.
                        tempoFila += Time.deltaTime;
                        if(fila.Peek() != null)
                        {
                            distancia = Vector3.Distance(fila.Peek().transform.position, locaisFila[0].position);
                        }
                    }
                    else
                    {
                        distancia = 2;
                        tempoFila = 0;
                    }
                }

                if (distancia < 1.5f)
                {
                    if (compras.comprador != null)
                    {
                        // A buyer's time only counts once it stands within 1.5 units of the
                        // counter.
                        tempoFila += Time.deltaTime;
                    }

                    if (tempoFila > atualizarFila)
                    {
                        // ciclo is cleared before Sair, but Sair sets it back to true, so timing
                        // restarts from zero right away.
                        ciclo = false;
                        compras.Sair();
                        tempoFila = 0;
                    }
                }
            }
        }
        else
        {
            // When the cycle is stopped, one customer per frame is dropped from the front without
            // being given a new destination.
            if (fila.Count > 0)
            {
                fila.Dequeue();
            }
        }
    }
}
