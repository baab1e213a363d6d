/*
 * Slides a panel horizontally between the x positions in pos. Update moves it 5 units per frame
 * toward pos[posicaoAtual] and snaps it there when within 5. MudarPos steps the index, and
 * disabling the panel returns it to the first position.
 */
using UnityEngine;

public class UIPainelConstrucoes : MonoBehaviour
{
    public int posicaoAtual;
    float velocidade;
    public float[] pos;

    private RectTransform lugar;
    

    void Start()
    {
        lugar = GetComponent<RectTransform>();
        posicaoAtual = 0;
    }

    public void Update()
    {
        if (pos[posicaoAtual] < lugar.anchoredPosition.x)
        {
            lugar.anchoredPosition = new Vector2(lugar.anchoredPosition.x - velocidade, lugar.anchoredPosition.y);
        }
        else
        {
            lugar.anchoredPosition = new Vector2(lugar.anchoredPosition.x + velocidade, lugar.anchoredPosition.y);
        }

        // velocidade starts at 0, so motion begins on the frame after the panel is found off
        // target; snapping sets it back to 0.
        if (Mathf.Abs(pos[posicaoAtual] - lugar.anchoredPosition.x) < 5)
        {
            lugar.anchoredPosition = new Vector2(pos[posicaoAtual], lugar.anchoredPosition.y);
            velocidade = 0;
        }
        else
        {
            velocidade = 5;
        }



    }

    /// <summary>
    /// Adds qual to the index and holds it at the ends, e.g. index 0 with -1 stays 0.
    /// </summary>
    public void MudarPos(int qual)
    {
        if (posicaoAtual == 0 && qual < 0)
        {
            posicaoAtual = 0;
        }
        else if (posicaoAtual == pos.Length - 1 && qual > 0)
        {
            posicaoAtual = pos.Length - 1;
        }
        else
        {
            posicaoAtual = posicaoAtual + qual;
        }
    }

    private void OnDisable()
    {
        posicaoAtual = 0;
        lugar.anchoredPosition = new Vector2(pos[posicaoAtual], lugar.anchoredPosition.y);
    }


}
