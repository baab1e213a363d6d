/*
 * A singleton floating money indicator. Alarmar colors the amount (zero counts as negative),
 * restarts the PopUpDinheiro animation from the beginning and moves the popup to the mouse. Voltar
 * puts it back at the anchored position saved in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpDinheiro : MonoBehaviour
{
    public static PopUpDinheiro Instancia;

    private Text texto;
    private Animator animas;
    private Vector2 local;

    public Color negativa;
    public Color positiva;

    private void Awake()
    {
        local = GetComponent<RectTransform>().anchoredPosition;
        animas = GetComponent<Animator>();
        texto = transform.GetChild(0).GetComponent<Text>();
        Instancia = this;
    }

   
    public void Alarmar(int quantidade)
    {
        if (quantidade > 0)
        {
            texto.color = positiva;
        }
        else
        {
            texto.color = negativa;
        }
        texto.text = quantidade.ToString();
        animas.Rebind();
        animas.Play("PopUpDinheiro");
        transform.position = Input.mousePosition;
    }
    public void Voltar()
    {
        GetComponent<RectTransform>().anchoredPosition = local;
    }

    
}
