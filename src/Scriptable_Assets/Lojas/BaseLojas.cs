/*
 * Asset with one shop's data: names and descriptions in arrays indexed by the chosen language,
 * icons, build cost, prefab and base earnings per sale.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NovaLoja", menuName = "Construcoes/Lojas")]
public class BaseLojas : ScriptableObject
{
    public string[] NomeLoja;
    public Sprite iconeLoja;
    public Sprite iconeEspecial;
    [Tooltip("0 - Menu Slimes")]
    public int menuEspecial;
    public bool settings;
    public int custoLoja;
    public GameObject prefab;
    [TextArea(3, 10)]
    public string[] descricao;
    public int valorGanhar;
}
