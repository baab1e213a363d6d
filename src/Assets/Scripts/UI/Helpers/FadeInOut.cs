/*
 * Fades this sprite's alpha up while timer counts down and back down once timer reaches zero.
 * Alpha moves 0.01 per frame, so a full fade takes about 100 frames.
 */
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    SpriteRenderer s;
    Color cor;
    float f;
    public float timer;
    bool ligar = true;

    void Start()
    {
        // The color stays white, and only its alpha comes from f.
        cor = Color.white;

        if(GetComponent<SpriteRenderer>() != null)
        {
            s = GetComponent<SpriteRenderer>();
        }
    }

    void Update()
    {
        cor.a = f;
        s.color = cor;

        if(timer > 0)
        {
            timer -= Time.deltaTime;
        }
        else
        {
            // Once timer runs out, ligar never goes back to true, so the sprite fades out for
            // good.
            ligar = false;
        }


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
