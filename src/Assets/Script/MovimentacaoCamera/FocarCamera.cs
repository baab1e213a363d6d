/*
 * Moves the camera's shared target transform (Movimentacao.baseAlvo) onto this object, either once
 * when enabled with chamarInicio or every frame while locked on. Focar first puts the camera back
 * on its base target, calling SairConstrucao if it had switched away. Unlocked, it sets the zoom
 * level and moves the target in x and y only. Right-clicking while hovering locks on when fixar is
 * set. Any key press or disabling the object releases the lock and restores the target's z to
 * zAlvo.
 */
using UnityEngine;

public class FocarCamera : MonoBehaviour
{
    public bool chamarInicio;
    public bool fixar;
    bool fixado;
    [Range(0, 3)]
    public int nivelZoom;
    Movimentacao mov;
    Construcoes master;
    Transform alvo;
    float zAlvo;

    void OnEnable()
    {
        alvo = Camera.main.GetComponent<Movimentacao>().baseAlvo;
        zAlvo = 3.94f;

        // A zoom level of 0 is treated as unset and replaced by 2.
        if(nivelZoom == 0)
        {
            nivelZoom = 2;
        }
        mov = Camera.main.GetComponent<Movimentacao>();
        master = Construcoes.Instancia;
        
        if (chamarInicio)
        {
            Focar();
        }
    }

    void OnDisable()
    {
        if (fixado)
        {
            alvo.position = new Vector3(alvo.position.x, alvo.position.y, zAlvo);
        }
    }

    private void OnMouseOver()
    {
        if(Input.GetKey(KeyCode.Mouse1) && fixar)
        {
            Camera.main.GetComponent<Movimentacao>().nivelZoom = 2;

            fixado = true;
        }
    }

    void Update()
    {
        if(fixado)
        {
            Focar();
        }

        // Focar has already run this frame, so the key that releases the lock still gets one last
        // tracking step before z is restored.
        if(Input.anyKeyDown && fixado)
        {
            alvo.position = new Vector3(alvo.position.x, alvo.position.y, zAlvo);
            fixado = false;
        }

    }

    public void Focar()
    {
        if(mov.alvo != mov.baseAlvo)
        {
            mov.alvo = mov.baseAlvo;
            master.SairConstrucao();
        }

        if (fixado)
        {
            // Below z 11 the target copies this object's position exactly; further away it is
            // raised 3 units and z is pinned to zAlvo.
            if(transform.position.z < 11)
            {
                alvo.position = transform.position;
            }
            else
            {
                alvo.position = new Vector3(transform.position.x, transform.position.y + 3, zAlvo);
            }

        }
        else
        {
            Camera.main.GetComponent<Movimentacao>().nivelZoom = nivelZoom;
            alvo.position = new Vector3(transform.position.x, transform.position.y, alvo.position.z);
        }
    }
}
