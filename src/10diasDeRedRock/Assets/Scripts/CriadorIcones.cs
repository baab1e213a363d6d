/*
 * Builds the shop icon list each time the panel is enabled. For every open entry in Construcoes'
 * front or store list, it spawns an icon under content, gives it the id and the shared
 * detail-panel references, and calls BottonCompra.ConstruirClasse. Disabling the panel destroys
 * every child of content, so the list is rebuilt from the current state next time.
 */
using UnityEngine;
using UnityEngine.UI;
    

public class CriadorIcones : MonoBehaviour
{
    public bool frente;
    public ScrollRect sr;
    public GameObject content;
    public GameObject icones;

    private BottonCompra bc;
    private Construcoes master;

    public Text preco;
    public Text titulo;
    public Text descricao;
    public GameObject specs;
    public Button construir;


    void OnEnable()
    {
        master = Construcoes.Instancia;

        if (!frente)
        {
            for (int i = 0; i < master.ConstrucoesLojas.Length; i++)
            {
                // lojasAbertas is read with the same index as ConstrucoesLojas, so it needs at
                // least as many entries.
                if (master.lojasAbertas[i])
                {
                    GerarIcone(i);
                }
            }
        }
        else
        {
            for (int i = 0; i < master.construcoesFrente.Length; i++)
            {
                if (master.frentesAbertas[i])
                {
                    GerarIcone(i);
                }
            }
        }
        
    }

    private void OnDisable()
    {
        foreach(Transform filho in content.transform)
        {
            Destroy(filho.gameObject);
        }
    }

    public void GerarIcone(int idIcon)
    {
        GameObject novoIcone = Instantiate(icones);
        // Passing false keeps the prefab's local layout under the scroll content.
        novoIcone.transform.SetParent(content.transform, false);
        bc = novoIcone.GetComponent<BottonCompra>();
        bc.id = idIcon;
        if (!frente)
        {
            bc.frente = false;
            novoIcone.GetComponent<Image>().sprite = master.ConstrucoesLojas[idIcon].iconeLoja;
        }
        else
        {
            bc.frente = true;
            novoIcone.GetComponent<Image>().sprite = master.construcoesFrente[idIcon].iconeLoja;
        }
        bc.preco = preco;
        bc.titulo = titulo;
        bc.descricao = descricao;
        bc.specs = specs;
        bc.construir = construir;
        // Called last because ConstruirClasse reads the id, frente and UI references set above.
        bc.ConstruirClasse();
    }


    
}
