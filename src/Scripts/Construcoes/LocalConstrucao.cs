/*
 * Represents a front-side building spot: clicking it centres the camera target and opens a child
 * menu whose buttons go back, show the report, open the build UI or demolish. An id of 999 marks a
 * spot emptied by demolition. ConstruirLoad rebuilds from Construcoes.construcoesFrente[id] and
 * flags the shop as frente. Update shows or hides the menu buttons every frame from the vazio
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class LocalConstrucao : MonoBehaviour
{
    public int id;

    private GameObject menu;
    private Button voltar;
    private Button relatorio;
    private Button construcao;
    private Button destruir;

    public GameObject construcaoAqui;

    public bool vazio;

    public Construcoes master;

    void Start()
    {
        master = Construcoes.Instancia;

        // The menu and buttons are found by child name, so these children must be named Menu,
        // Voltar, Relatorio, Construcao and Destruir.
        menu = this.transform.Find("Menu").gameObject;
        voltar = menu.transform.Find("Voltar").gameObject.GetComponent<Button>();
        relatorio = menu.transform.Find("Relatorio").gameObject.GetComponent<Button>();
        construcao = menu.transform.Find("Construcao").gameObject.GetComponent<Button>();
        destruir = menu.transform.Find("Destruir").gameObject.GetComponent<Button>();

        voltar.onClick.AddListener(Volta);
        relatorio.onClick.AddListener(Relatorio);
        construcao.onClick.AddListener(LocalConstruir);
        destruir.onClick.AddListener(Destruir);
    }

    public void Destruir()
    {
        if (construcaoAqui != null)
        {
            Destroy(construcaoAqui);
            // The refund is half the build cost with integer division, e.g. 75 refunds 37; id is
            // still the old shop here because it only becomes 999 on the next line.
            FinancasePlasma.Instancia.AlterandoDinheiro(Construcoes.Instancia.construcoesFrente[id].custoLoja / 2);
            id = 999;
            vazio = true;
        }
    }

    public void Volta()
    {
        menu.SetActive(false);
        // Restores the camera movement that LocalConstruir turned off.
        Camera.main.gameObject.GetComponent<Movimentacao>().AtivarMovimento();
    }

    public void Relatorio()
    {
        // Needs a built shop carrying MandarMensagem; Update hides this button while vazio is
        // true.
        construcaoAqui.GetComponent<MandarMensagem>().ChamarMensagem();
    }

    public void LocalConstruir()
    {
        Camera.main.gameObject.GetComponent<Movimentacao>().DesativarMovimento();
        // frente true makes the build UI list front shops; zoom level 3 here versus 2 for Slot.
        Construcoes.Instancia.uiConstrucao.GetComponent <CriadorIcones>().frente = true;
        Construcoes.Instancia.uiConstrucao.SetActive(true);
        Construcoes.Instancia.IrParaConstrucao(this.transform);
        Movimentacao.Instancia.nivelZoom = 3;
        menu.SetActive(false);
    }

    void Update()
    {
        if (!vazio)
        {
            relatorio.gameObject.SetActive(true);
            destruir.gameObject.SetActive(true);
            construcao.gameObject.SetActive(false);
        }
        else
        {
            relatorio.gameObject.SetActive(false);
            destruir.gameObject.SetActive(false);
            construcao.gameObject.SetActive(true);
        }
    }

    public void ConstruirLoad()
    {
        if (id != 999)
        {
            var construindo = Instantiate(Construcoes.Instancia.construcoesFrente[id].prefab, this.transform.position, Construcoes.Instancia.construcoesFrente[id].prefab.transform.rotation);
            
            // Prefabs without an ILoja get LojaComum; the frente and Id set just after are already
            // in place when its Start runs later in the frame.
            if(construindo.GetComponent<ILoja>() == null)
            {
                construindo.AddComponent<LojaComum>();
            }

            construindo.GetComponent<ILoja>().frente = true;
            construindo.GetComponent<ILoja>().Id = id;
            // On id 999 nothing is built and vazio is left unchanged.
            vazio = false;
            construcaoAqui = construindo;
        }
    }

    private void OnMouseDown()
    {
        // Opens only while Construcoes allows scrolling and neither this menu nor the build UI is
        // open; the camera target keeps its own z.
        if (Construcoes.Instancia.rolar && !menu.activeInHierarchy && !Construcoes.Instancia.uiConstrucao.activeInHierarchy)
        {
            Movimentacao.Instancia.alvo.position = new Vector3(this.transform.position.x, this.transform.position.y, Movimentacao.Instancia.alvo.position.z);

            menu.SetActive(true);
        }
    }
}
