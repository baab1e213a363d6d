/*
 * Each frame it writes the string for the selected language index, Preferencias.Instancia.escolha,
 * into the Text on this object.
 */
using UnityEngine;
using UnityEngine.UI;
    
public class IdiomaTexto : MonoBehaviour
{
    public Text caixaTexto;
    public string[] textos;

    private void OnEnable()
    {
        caixaTexto = GetComponent<Text>();
    }

    private void Update()
    {
        caixaTexto.text = textos[Preferencias.Instancia.escolha];
    }


}
