/*
 * A shop icon button for one building entry, taken from either the front list (frente) or the
 * store list and indexed by id into Construcoes. CriadorIcones sets its id and UI references and
 * then calls ConstruirClasse, which looks up the localized name, description and price and wires
 * the icon's click to DefinirSpecs and MostrarSpecs. Update compares the price with current money
 * every frame to toggle the afford indicators and possivelComprar. Comprar is attached to the
 * shared construir button; it spawns the prefab at Construcoes' build location, charges the price
 * and fills the new object's ILoja data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BottonCompra : MonoBehaviour
{
    public bool frente;
    public string nome;
    /// <summary>
    /// Price for this entry, set only in ConstruirClasse and reused by the label, the affordability
    /// check and the charge in Comprar.
    /// </summary>
    private int dinheiroNecessario;
    [Header("Icones Indicativos")]
    public GameObject consegue;
    public GameObject naoConsegue;
    public bool possivelComprar;
    public int id;
    public Button construir;

    public Text preco;
    public Text precoIcone;
    public Text titulo;
    public Text descricao;
    private string descritivo;
    public GameObject specs;

    public Construcoes master;
    private Button botao;

    /// <summary>
    /// Needs id, frente and the UI references set first, and Construcoes.Instancia must exist.
    /// </summary>
    public void ConstruirClasse()
    {
        master = Construcoes.Instancia;
        if (frente)
        {
            nome = master.construcoesFrente[id].NomeLoja[Preferencias.Instancia.escolha];
            // When FinancasePlasma already tracks this id, the price comes from
            // DefinindoPrecoFrente; otherwise it is half the base custoLoja with integer division,
            // e.g. 151 gives 75.
            if (FinancasePlasma.Instancia.quantidadeFrente.ContainsKey(id))
            {
                dinheiroNecessario = FinancasePlasma.Instancia.DefinindoPrecoFrente(id);
            }
            else
            {
                dinheiroNecessario = Construcoes.Instancia.construcoesFrente[id].custoLoja / 2;
            }
            descritivo = master.construcoesFrente[id].descricao[Preferencias.Instancia.escolha];
        }
        else
        {
            nome = master.ConstrucoesLojas[id].NomeLoja[Preferencias.Instancia.escolha];
            if (FinancasePlasma.Instancia.quantidade.ContainsKey(id))
            {
                dinheiroNecessario = FinancasePlasma.Instancia.DefinindoPrecoLoja(id);
            }
            else
            {
                dinheiroNecessario = Construcoes.Instancia.ConstrucoesLojas[id].custoLoja / 2;
            }
            descritivo = master.ConstrucoesLojas[id].descricao[Preferencias.Instancia.escolha];
        }
        // The icon prefab must have the can-afford indicator as child 0 and the can't-afford
        // indicator as child 1; these lines overwrite any Inspector values.
        consegue = transform.GetChild(0).gameObject;
        naoConsegue = transform.GetChild(1).gameObject;

        botao = GetComponent<Button>();

        // Listeners are added, not replaced, so a second call would register each handler twice.
        botao.onClick.AddListener(DefinirSpecs);
        botao.onClick.AddListener(MostrarSpecs);

        precoIcone.text = dinheiroNecessario.ToString();
    }

    /// <summary>
    /// The construir button is shared by every icon, so all of its listeners are cleared before
    /// this icon's Comprar is added; a purchase always applies to the icon clicked last.
    /// </summary>
    public void DefinirSpecs()
    {
        construir.onClick.RemoveAllListeners();
        construir.onClick.AddListener(Comprar);

        preco.text = dinheiroNecessario.ToString();
        titulo.text = nome;
        descricao.text = descritivo;
    }

    /// <summary>
    /// The details panel is shown only for an entry marked open in Construcoes; the build button
    /// appears only if the latest Update found enough money.
    /// </summary>
    public void MostrarSpecs()
    {
        if (frente)
        {
            if (master.frentesAbertas[id])
            {
                if (!specs.activeSelf)
                {
                    specs.SetActive(true);
                }
                if (possivelComprar)
                {
                    construir.gameObject.SetActive(true);
                }
                else
                {
                    construir.gameObject.SetActive(false);
                }
            }
            else
            {
                specs.SetActive(false);
            }
        }
        else
        {
            if (master.lojasAbertas[id])
            {
                if (!specs.activeSelf)
                {
                    specs.SetActive(true);
                }
                if (possivelComprar)
                {
                    construir.gameObject.SetActive(true);
                }
                else
                {
                    construir.gameObject.SetActive(false);
                }
            }
            else
            {
                specs.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// For an open entry it shows the price, sets the image to white and flips the indicators.
    /// Money equal to the price counts as affordable. For a closed entry it only hides the price.
    /// </summary>
    private void Update()
    {
        if (frente)
        {
            if (master.frentesAbertas[id])
            {
                precoIcone.gameObject.SetActive(true);
                GetComponent<Image>().color = Color.white;
                if (dinheiroNecessario <= FinancasePlasma.Instancia.dinheiroAtual)
                {
                    consegue.SetActive(true);
                    naoConsegue.SetActive(false);
                    possivelComprar = true;
                }
                else
                {
                    consegue.SetActive(false);
                    naoConsegue.SetActive(true);
                    possivelComprar = false;
                }
            }
            else
            {
                precoIcone.gameObject.SetActive(false);
            }
        }
        else
        {
            if (master.lojasAbertas[id])
            {
                precoIcone.gameObject.SetActive(true);
                GetComponent<Image>().color = Color.white;
                if (dinheiroNecessario <= FinancasePlasma.Instancia.dinheiroAtual)
                {
                    consegue.SetActive(true);
                    naoConsegue.SetActive(false);
                    possivelComprar = true;
                }
                else
                {
                    consegue.SetActive(false);
                    naoConsegue.SetActive(true);
                    possivelComprar = false;
                }
            }
            else
            {
                precoIcone.gameObject.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// possivelComprar is checked again because the shared button stays clickable after the money
    /// changes.
    /// </summary>
    public void Comprar()
    {
        if (possivelComprar)
        {
            Vector3 posicaoNova = master.localConstrucao.position;
            if (frente)
            {
                GameObject construindo = Instantiate(master.construcoesFrente[id].prefab, posicaoNova, master.construcoesFrente[id].prefab.transform.rotation);
                // Front purchases pass id to AlterandoDinheiro; store purchases do not.
                FinancasePlasma.Instancia.AlterandoDinheiro(-dinheiroNecessario, id);
                // A prefab without an ILoja component gets a FrontalComum added; the lines after
                // this expect to find an ILoja on the object.
                if (construindo.GetComponent<ILoja>() == null)
                {
                    construindo.AddComponent<FrontalComum>();
                }
                construindo.GetComponent<ILoja>().Id = id;
                construindo.GetComponent<ILoja>().ValorGanhar = master.construcoesFrente[id].valorGanhar;
                construindo.GetComponent<ILoja>().frente = true;
                // The front build site records the id, vazio = false and the instance on its
                // LocalConstrucao; the store branch writes to a Slot component instead.
                master.localConstrucao.gameObject.GetComponent<LocalConstrucao>().id = id;
                master.localConstrucao.gameObject.GetComponent<LocalConstrucao>().vazio = false;
                master.localConstrucao.gameObject.GetComponent<LocalConstrucao>().construcaoAqui = construindo;
            }
            else
            {
                GameObject construindo = Instantiate(Construcoes.Instancia.ConstrucoesLojas[id].prefab, posicaoNova, Construcoes.Instancia.ConstrucoesLojas[id].prefab.transform.rotation);
                FinancasePlasma.Instancia.AlterandoDinheiro(-dinheiroNecessario);
                if (construindo.GetComponent<ILoja>() == null)
                {
                    construindo.AddComponent<LojaComum>();
                }
                construindo.GetComponent<ILoja>().Id = id;
                construindo.GetComponent<ILoja>().ValorGanhar = master.ConstrucoesLojas[id].valorGanhar;
                construindo.GetComponent<ILoja>().frente = false;
                Construcoes.Instancia.localConstrucao.gameObject.GetComponent<Slot>().id = id;
                Construcoes.Instancia.localConstrucao.gameObject.GetComponent<Slot>().loja = construindo;
            }
        }
        
    }

    /// <summary>
    /// Removes this component when the icon is disabled; CriadorIcones.OnDisable destroys the icon
    /// objects as well.
    /// </summary>
    private void OnDisable()
    {
        Destroy(this);
    }


}
