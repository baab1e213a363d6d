using UnityEngine;
using UnityEngine.UI;

public class MandarMensagem : MonoBehaviour
{
    //A caixa de mensagem do jogo, a que tem caixa e texto definidos na cena
    public static MandarMensagem Instancia;

    public string[] textoMensagem;

    public GameObject caixa;
    public Text texto;

    private void Awake()
    {
        if (caixa != null)
        {
            Instancia = this;
        }
    }

    public void ChamarMensagem()
    {
        Instancia.texto.text = textoMensagem[Preferencias.Instancia.escolha];
        Instancia.caixa.SetActive(true);
    }
}
