/*
 * A slider filled with plasma. While it is held (Ativar) and plasma remains, Update spends one
 * plasma per tick and spawns a projectile aimed at this object. AdcionaPlasma raises the slider by
 * one and plays a sound chosen by fill percentage. The maximum comes from valorTotal or from the
 * linked totem's level cost. When the slider is full, eventoCompleto fires. Renovar empties it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PlasmaFill : MonoBehaviour
{
    public UnityEvent eventoCompleto;
    private Button botao;
    public Slider slider;
    /// <summary>
    /// Counts plasma already sent, while slider.value counts plasma added. Sending stops once
    /// valorReal reaches maxValue, even before the slider fills.
    /// </summary>
    private float valorReal;
    public int valorTotal;
    [Header("ObjetoPlasma")]
    public GameObject plasma;
    private bool atirando;
    private float velocidadePlasma;
    private Vector3 local;

    private float porcentagem;

    private bool blobAtivo;
    private float m;
    public float teste;

    public GameObject baseAnima;

    public Totens totem;
    float tempo = 0.15f;

    // Start is called before the first frame update
    void Start()
    {
        // Gives each instance a random animation speed between 0.7 and 1.5.
        baseAnima.GetComponent<Animator>().speed = Random.Range(.7f,1.5f);
        m = 3;
        blobAtivo = false;
        velocidadePlasma = 0;
        botao = GetComponent<Button>();
        if (totem == null) 
        {
            slider.maxValue = valorTotal;
        }
        else
        {
            // With a totem, the maximum is custoLevel times its level, or half of custoLevel at
            // level 0; custoLevel 40 gives 20 at level 0 and 120 at level 3.
            if (totem.totem.Level != 0)
            {
                slider.maxValue = totem.custoLevel * totem.totem.Level;
            }
            else
            {
                slider.maxValue = totem.custoLevel / 2;
            }
        }
        valorReal = slider.value;
    }

    public void Renovar()
    {
        slider.maxValue = 10;
        // Both counters return to 0, so a full slider stops triggering eventoCompleto and sending
        // can start again.
        valorReal = 0;
        slider.value = 0;
        if (totem == null)
        {
            slider.maxValue = valorTotal;
            
        }
        else
        {
            if (totem.totem.Level != 0)
            {
                slider.maxValue = totem.custoLevel * totem.totem.Level;
            }
            else
            {
                slider.maxValue = totem.custoLevel / 2;
            }
        }
    }

    private void OnMouseExit()
    {
        Desativar();
    }

    public void Ativar()
    {
        if (Construcoes.Instancia.rolar)
        {
            atirando = true;
        }
    }

    public void Desativar()
        {
        atirando = false;
    }

    public void ChamarEventoFinal()
    {
        eventoCompleto.Invoke();
        if (GetComponent<Particulas>() != null)
        {
            GetComponent<Particulas>().AtivarParticula();
        }
    }

    public void AdcionaPlasma()
    {
        slider.value += 1;
        porcentagem = (slider.value / slider.maxValue) * 100;
        SonsSpooky.Instancia.TocarSom(porcentagem);
    }

    public void AtivarBlob()
    {
        blobAtivo = true;
        m = 0;
    }

    /// <summary>
    /// Scales the slider by 1 + 0.1·cos(m). m grows by frame time plus half of itself each frame,
    /// so it rises geometrically, passes 10 quickly and the scale resets to 1.
    /// </summary>
    private void EfeitoBlob()
    {
        float cos = Mathf.Cos(m) * 0.1f;

        if (m < 10)
        {
            m += Time.deltaTime + (m / 2);
            slider.transform.localScale = new Vector3(1 + cos, 1 + cos, 1 + cos);
        }
        else
        {
            blobAtivo = false;
            slider.transform.localScale = new Vector3(1, 1, 1);
        }

    }


    // Update is called once per frame
    void Update()
    {
        // The spawn interval shrinks as the maximum grows: above 200 it is 0.05 s, above 100 it is
        // 0.1 s, otherwise 0.15 s.
        if (slider.maxValue > 200)
        {
            tempo = 0.05f;
        }
        else if (slider.maxValue > 100)
        {
            tempo = 0.1f;
        }
        else
        {
            tempo = 0.15f;
        }

        if (blobAtivo)
        {
            EfeitoBlob();
        }
        
        // Projectiles spawn at an offset of (-3, +1, +1) from the main camera.
        local = new Vector3(Camera.main.transform.position.x - 3, Camera.main.transform.position.y + 1, Camera.main.transform.position.z + 1);

        if (atirando == true && valorReal < slider.maxValue && FinancasePlasma.Instancia.plasma > 0)
        {
            velocidadePlasma += Time.deltaTime;

            if (velocidadePlasma >= tempo)
            {
                valorReal += 1;
                GameObject p = Instantiate(plasma, local, plasma.transform.rotation);
                FinancasePlasma.Instancia.AlterandoPlasma(-1);
                p.GetComponent<MoverPara>().local = transform;
                velocidadePlasma = 0;
            }
        }
        else
        {
            // A value of 1 is above every interval, so the first projectile of a new press spawns
            // on its first frame.
            velocidadePlasma = 1;
        }

        // This fires on every frame the slider stays full, until Renovar empties it.
        if (slider.value == slider.maxValue)
        {
            ChamarEventoFinal();
        }
    }
}
