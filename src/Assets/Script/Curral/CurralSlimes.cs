/*
 * Manages a pen of slime helpers: each slot index in slots has a matching MovimentoLimpador entry
 * in slimeSlots, filled by Alocando and emptied by Retirando. At each day start, through
 * CalendarioRelogio's eventosInicioDia, or whenever cobrar is set, Cobrando adds 50 money per
 * filled slot through FinancasePlasma. Each frame while the clock cycle runs, a free slime is sent
 * to a random dirty object listed by MasterLimpeza. When the cycle is not running, every slime is
 * sent back to its slot.
 */
using UnityEngine;

public class CurralSlimes : MonoBehaviour,IEspeciais
{
    public GameObject[] slots;
    public MovimentoLimpador[] slimeSlots;
    public bool[] slotsOculpados;

    public MenuCurral menuEspecial;

    public GameObject slime;
    public bool cobrar;

    void Start()
    {
        menuEspecial = MenuCurral.Instancia;
        slotsOculpados = new bool[slots.Length];
        CalendarioRelogio.Instancia.eventosInicioDia.AddListener(Cobrando);
    }

    void OnDestroy()
    {
        // Unsubscribing stops the day-start event from calling Cobrando on a destroyed pen.
        CalendarioRelogio.Instancia.eventosInicioDia.RemoveListener(Cobrando);

    }

    public void IndicarLoja()
    {
        menuEspecial.curralAtual = null;
        menuEspecial.curralAtual = this;
        menuEspecial.gameObject.SetActive(true);
    }

    public void Alocando(int num)
    {
        if (slimeSlots[num] == null)
        {
            // Spawns the slime at the slot's position with the prefab's own rotation; a slot that
            // is already filled is left unchanged.
            GameObject aux = Instantiate(slime, slots[num].gameObject.transform.position, slime.transform.rotation);
            slimeSlots[num] = aux.GetComponent<MovimentoLimpador>();
        }   
    }

    public void Retirando(int num)
    {
        if (slimeSlots[num] != null)
        {
            // Destroy is deferred to the end of the frame, after which the entry compares equal to
            // null under Unity's object equality, and that is the check Alocando and Cobrando use.
            Destroy(slimeSlots[num].gameObject);
        }
            
    }

    public void Cobrando()
    {
        // Example: three filled slots add 3 * 50 = 150 money.
        int aux = 0;
        for (int i = 0; i < slimeSlots.Length; i++)
        {
            if (slimeSlots[i] != null)
            {
                aux++;
            }
        }
        FinancasePlasma.Instancia.AlterandoDinheiro(aux * 50);
        cobrar = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (cobrar)
        {
            Cobrando();     
        }
        if (CalendarioRelogio.Instancia.cicloAnda)
        {
            for (int i = 0; i < slimeSlots.Length; i++)
            {
                if (slimeSlots[i] != null && !slimeSlots[i].oculpado)
                {
                    if (MasterLimpeza.Instancia.sujos.Count > 0)
                    {                  
                        int aux = Random.Range(0, MasterLimpeza.Instancia.sujos.Count);
                        // The child index is 1 or 2, because Random.Range with int bounds excludes
                        // the upper bound, so the slime heads to one of those two children of the
                        // chosen dirty object.
                        slimeSlots[i].agent.destination = MasterLimpeza.Instancia.sujos[aux].transform.GetChild(Random.Range(1, 3)).transform.position;
                        slimeSlots[i].local = MasterLimpeza.Instancia.sujos[aux];
                        slimeSlots[i].oculpado = true;
                    }
                    else if (slimeSlots[i].agent.isOnOffMeshLink)
                    {
                        // With nothing dirty, a free slime is sent home only while its agent is on
                        // an off-mesh link.
                        slimeSlots[i].agent.SetDestination(slots[i].transform.position);
                        slimeSlots[i].oculpado = false;
                    }
                        
                }
                
            }
            
        }
        else
        {
            // Outside the running cycle, every slime is sent home and marked free on each frame.
            for (int i=0;i<slimeSlots.Length;i++)
            {
                if (slimeSlots[i] != null)
                {
                    slimeSlots[i].agent.SetDestination(slots[i].transform.position);
                    slimeSlots[i].oculpado = false;
                }
                    
            }
            
        }
        
    }
}
