/*
 * A shop slot on a floor. It finds its menu and buttons by child name and hides itself at start
 * unless habilitado. On click it closes the other slots' menus on the same floor, aims the camera
 * target and opens its own menu. An id of 999 means empty: Update derives the buttons and signs
 * from id every frame and opens or closes the door as the calendar cycle runs. ConstruirLoad
 * instantiates ConstrucoesLojas[id].prefab and passes Id, ValorGanhar and frente=false to its
 * ILoja, which CicloCompra later reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour
{
    public Construcoes master;
    public bool habilitado;
    public int id;
    public int level;

    private GameObject menu;
    private Button voltar;
    private Button relatorio;
    private Button construcao;
    private Button destruir;
    private Button settings;
    private Button especial;
    private Andar andar; 
    public GameObject placaEmpty;
    public GameObject placaClosed;

    private Animator porta;
    public bool aberto;
    /// <summary>
    /// Every set plays the matching door state, and Update assigns it every frame while a shop
    /// exists.
    /// </summary>
    public bool Aberto
    {
        get
        {
            return aberto;
        }
        set
        {
            aberto = value;
            if (aberto)
            {
                Abrindo();
            }
            else
            {
                Fechando();
            }
        }
    }

    private void Abrindo()
    {
        porta.Play("Abrindo");
    }

    private void Fechando()
    {
        porta.Play("Fechando");
    }

    public GameObject loja;
    private Sprite iconeEspecial;

    void Start()
    {
        master = Construcoes.Instancia;
        porta = this.GetComponent<Animator>();
        andar = this.transform.parent.gameObject.GetComponent<Andar>();
        // These children must be named Menu, Voltar, Relatorio, Construcao, Destruir, Settings and
        // Especial.
        menu = this.transform.Find("Menu").gameObject;
        voltar = menu.transform.Find("Voltar").gameObject.GetComponent<Button>();
        relatorio = menu.transform.Find("Relatorio").gameObject.GetComponent<Button>();
        construcao = menu.transform.Find("Construcao").gameObject.GetComponent<Button>();
        destruir = menu.transform.Find("Destruir").gameObject.GetComponent<Button>();
        settings = menu.transform.Find("Settings").gameObject.GetComponent<Button>();
        especial = menu.transform.Find("Especial").gameObject.GetComponent<Button>();

        // Settings and Especial get no listener here; Especial is wired each time the menu opens
        // and cleared in Volta.
        voltar.onClick.AddListener(Volta);
        relatorio.onClick.AddListener(Relatorio);
        construcao.onClick.AddListener(Construcao);
        destruir.onClick.AddListener(Destruir);

        menu.SetActive(false);

        if (!habilitado)
        {
            // A disabled slot stays off until something else activates it; Habilitar only sets the
            // flag.
            this.gameObject.SetActive(false);
        }
    }

    public void Habilitar()
    {
        habilitado = true;
    }

    public void OnBecameInvisible()
    {
        // Leaving the camera's view closes the menu and clears Especial's listeners.
        Volta();
    }

    public void Destruir()
    {
        if(loja != null)
        {
            Destroy(loja);
            Fechando();
            // Half the build cost is refunded with integer division, using the old id before it
            // becomes 999; after that Update no longer drives the door, so the close played here
            // sticks.
            FinancasePlasma.Instancia.AlterandoDinheiro(Construcoes.Instancia.ConstrucoesLojas[id].custoLoja / 2);
            id = 999;
        }
    }

    public void Volta()
    {
        menu.SetActive(false);
        // Clearing here stops Especial from piling up a new pair of listeners every time the menu
        // opens.
        especial.onClick.RemoveAllListeners();
    }

    public void Relatorio()
    {
        // Needs a built shop carrying MandarMensagem; Update hides this button when id is 999.
        loja.GetComponent<MandarMensagem>().ChamarMensagem();
    }

    public void Construcao()
    {
        Camera.main.gameObject.GetComponent<Movimentacao>().DesativarMovimento();
        // frente false makes the build UI list regular shops; zoom level 2 here versus 3 for front
        // spots.
        Construcoes.Instancia.uiConstrucao.GetComponent<CriadorIcones>().frente = false;
        Construcoes.Instancia.uiConstrucao.SetActive(true);
        Construcoes.Instancia.IrParaConstrucao(this.transform);
        Movimentacao.Instancia.nivelZoom = 2;
        menu.SetActive(false);
    }

    private void OnMouseDown()
    {
        // Ignores clicks that land on UI elements.
        if (!EventSystem.current.IsPointerOverGameObject())
        {
            if (Construcoes.Instancia.rolar && !menu.activeInHierarchy && !Construcoes.Instancia.uiConstrucao.activeInHierarchy)
            {
                // Every slot on the floor, this one included, closes its menu first, so only this
                // slot's menu ends up open.
                for (int i = 0; i < andar.slots.Length; i++)
                {
                    andar.slots[i].Volta();
                }
                Movimentacao.Instancia.nivelZoom = 2;
                // The camera target goes 3 units above the slot and keeps its own z.
                Movimentacao.Instancia.alvo.position = new Vector3(this.transform.position.x, this.transform.position.y + 3, Movimentacao.Instancia.alvo.position.z);

                menu.SetActive(true);

                if(id != 999)
                {
                    // Only shops with a special icon wire Especial: it closes the menu, then calls
                    // the shop's IEspeciais.IndicarLoja.
                    if(master.ConstrucoesLojas[id].iconeEspecial != null)
                    {
                        especial.onClick.AddListener(Volta);
                        especial.onClick.AddListener(loja.GetComponent<IEspeciais>().IndicarLoja);
                    }
                }
            }
        }
    }

    void Update()
    {
        if (id != 999)
        {
            relatorio.gameObject.SetActive(true);
            destruir.gameObject.SetActive(true);
            construcao.gameObject.SetActive(false);
            // Settings and Especial are only switched on here; they are switched off again in the
            // empty branch.
            if (master.ConstrucoesLojas[id].settings)
            {
                settings.gameObject.SetActive(true);
            }
            if (master.ConstrucoesLojas[id].iconeEspecial != null)
            {
                especial.gameObject.SetActive(true);
                especial.gameObject.GetComponent<Image>().sprite = master.ConstrucoesLojas[id].iconeEspecial;
            }
            placaEmpty.SetActive(false);
            placaClosed.SetActive(true);
        }
        else
        {
            relatorio.gameObject.SetActive(false);
            destruir.gameObject.SetActive(false);
            construcao.gameObject.SetActive(true);
            especial.gameObject.SetActive(false);
            settings.gameObject.SetActive(false);
            placaClosed.SetActive(false);
            placaEmpty.SetActive(true);
        }

        // Open while the calendar cycle runs, closed otherwise; empty slots leave the door as it
        // was.
        if (CalendarioRelogio.Instancia != null)
        {
            if (CalendarioRelogio.Instancia.cicloAnda)
            {
                if (id != 999)
                {
                    Aberto = true;
                }
            }
            else
            {
                if (id != 999)
                {
                    Aberto = false;
                }
            }
        }
    }

    public void ConstruirLoad()
    {
        if (id != 999)
        {
            // The ILoja values set below are already in place when the shop's Start runs later in
            // the frame.
            var construindo = Instantiate(Construcoes.Instancia.ConstrucoesLojas[id].prefab, this.transform.position, Construcoes.Instancia.ConstrucoesLojas[id].prefab.transform.rotation);

            if(construindo.GetComponent<ILoja>() == null)
            {
                construindo.AddComponent<LojaComum>();
            }

            construindo.GetComponent<ILoja>().Id = id;
            // CicloCompra reads ValorGanhar back from its grandparent ILoja.
            construindo.GetComponent<ILoja>().ValorGanhar = master.ConstrucoesLojas[id].valorGanhar;
            construindo.GetComponent<ILoja>().frente = false;

            loja = construindo;
        }
    }
}
