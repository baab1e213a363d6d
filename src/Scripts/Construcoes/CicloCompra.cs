/*
 * Runs one purchase at a shop counter: Fila hands over its front customer through ComprandoLoja,
 * and when Fila's timer expires it calls Sair. Sair spends the customer's energy, rolls its next
 * choice, pays the player, spawns plasma and a floating money label, then asks Fila to advance.
 * The component stays listed in MasterLimpeza's lugaresRoubar for as long as it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CicloCompra : MonoBehaviour
{
    public int idLoja;
    public Fila fila;
    public GameObject comprador;
    public Transform saida;

    public int valorGanhar;
    public int plasmaGanhar;
    public GameObject plasma;

    public GameObject efeitoQuantia;

    void OnEnable()
    {
        MasterLimpeza.Instancia.lugaresRoubar.Add(this);
    }

    void Start()
    {
        // The ILoja is on the grandparent object; its Id and ValorGanhar are copied once, so later
        // changes to them are not seen here.
        idLoja = transform.parent.parent.GetComponent<ILoja>().Id;
        valorGanhar = transform.parent.parent.GetComponent<ILoja>().ValorGanhar;

        if (fila == null)
        {
            fila = GetComponentInParent<Fila>();
        }
    }

    public void ComprandoLoja(GameObject other)
    {
        comprador = other;
        if(comprador != null)
        {
            // Re-arms Fila's timer in Update.
            fila.ciclo = true;
        }
    }

    public void Sair()
    {
        if (comprador != null)
        {
            var verificarCliente = comprador.GetComponent<IAEscolhas>();

            int ganhoDinheiro;

            verificarCliente.AlterarEnergia(-1);
            verificarCliente.RolarDado();
            verificarCliente.ColocarSacola();

            // Earnings are valorGanhar ±10% with integer division; e.g. 100 gives Random.Range(90,
            // 110), which for ints excludes the top, so 90–109.
            ganhoDinheiro = Random.Range(valorGanhar - (valorGanhar/10), valorGanhar + (valorGanhar/10));

            if(verificarCliente.idLoja != idLoja)
            {
                // A customer who came for another shop pays half, rounded down.
                ganhoDinheiro = ganhoDinheiro / 2;
            }

            if(verificarCliente.idLoja == 666)
            {
                // idLoja 666 overrides everything with a loss of 10, even after halving.
                ganhoDinheiro = -10;
            }

            if(plasmaGanhar > 0)
            {
                // The int range excludes its upper bound, so plasmaGanhar 3 drops 1 or 2 blobs,
                // and plasmaGanhar 1 always drops 1.
                var quantiaPlasma = Random.Range(1, plasmaGanhar);
                for (int i = 0; i < quantiaPlasma; i++)
                {
                    Instantiate(plasma, comprador.transform.position, plasma.transform.rotation);
                }
            }

            FinancasePlasma.Instancia.AlterandoDinheiro(ganhoDinheiro);

            var textoGanhoDinheiro = Instantiate(efeitoQuantia, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), efeitoQuantia.transform.rotation);

            // Zero counts as a loss here: it is shown in red with no plus sign.
            if (ganhoDinheiro > 0)
            {
                textoGanhoDinheiro.transform.GetChild(0).GetComponent<Text>().color = Color.green;
                textoGanhoDinheiro.transform.GetChild(0).GetComponent<Text>().text = "+" + ganhoDinheiro.ToString();
            }
            else
            {
                textoGanhoDinheiro.transform.GetChild(0).GetComponent<Text>().color = Color.red;
                textoGanhoDinheiro.transform.GetChild(0).GetComponent<Text>().text = ganhoDinheiro.ToString();
            }

            comprador = null;
        }
        // Runs even with no buyer, so the queue keeps moving.
        fila.ciclo = true;
        fila.AndarFila();
    }

    private void OnDisable()
    {
        MasterLimpeza.Instancia.lugaresRoubar.Remove(this);
        if(comprador != null)
        {
            // A buyer still at the counter when the shop disappears rolls a new choice instead of
            // staying put.
            comprador.GetComponent<IAEscolhas>().RolarDado();
        }
    }
}
