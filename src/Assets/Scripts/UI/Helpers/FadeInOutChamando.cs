/*
 * Fades this sprite's alpha up or down by 0.01 per frame, with the direction set by calls to
 * FadeIn or FadeOut. At 60 fps a full fade takes about 1.7 seconds.
 */
using UnityEngine;

public class FadeInOutChamando : MonoBehaviour
{
    SpriteRenderer s;
    Color cor;
    float f;
    bool ligar;

    void Start()
    {
        ligar = false;
        cor = Color.white;

        if (GetComponent<SpriteRenderer>() != null)
        {
            s = GetComponent<SpriteRenderer>();
        }
    }

    public void FadeIn()
    {
        // Calling this every frame, as LocalSujeira does, only sets the flag again and does not
        // restart the fade.
        ligar = true;
    }
    public void FadeOut()
    {
        ligar = false;
    }

    void Update()
    {
        // Alpha is applied before it is stepped, so the shown value lags one frame behind f.
        cor.a = f;
        s.color = cor;
        
        if (ligar)
        {
            if (f < 1)
            {
                f += 0.01f;
            }
        }
        else
        {
            if (f > 0)
            {
                f -= 0.01f;
            }
        }
    }
}
