using UnityEngine;
/// <summary>
/// Creates worker assets from the Personagens menu; each asset describes one hireable character
/// type.
/// </summary>
[CreateAssetMenu(fileName = "NovoTrabalhador", menuName = "Personagens/Trabalhadores")]
public class BaseTrabalhador : ScriptableObject
{
    //Array de nomes 
    public string[] NomePersonagem;
    public Sprite iconePersonagem;
    //Custo para incluir no cardapio
    public int custoPersonagem;

    //Prefab desejado para atividade de trabalhador
    public GameObject prefab;

    //Descricao dos personagens
    [TextArea(3, 10)] public string[] descricao;

    public int valorCusto;
}
