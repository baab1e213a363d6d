/*
 * Drives a camera that follows the transform alvo with SmoothDamp, keeping alvo at the view centre
 * at the current zoom distance. When mover is on, alvo is panned by keys or by the mouse near a
 * screen edge, held within fixed x and y limits. The lower y limit comes from nCam.altura at the
 * current level. When zoom is on, the scroll wheel picks one of three presets for pitch, distance
 * and pan speed, and the camera eases toward that preset. Other scripts such as Construcoes set
 * alvo, mover and nivelZoom directly.
 */
using UnityEngine;


[System.Serializable]
public class NivelCam
{
    public int nivel;
    public float[] altura; 
}

public class Movimentacao : MonoBehaviour
{

    public static Movimentacao Instancia;
    public bool mover;
    public bool zoom=true;

    public Transform baseAlvo;
    public Transform alvo ;
    public Transform pontoInicial, pontoFinal;

    public float velocidadeMovimento;
    private float velocidadeBase;
     public float tempoSmooth = 0.15f;
     private Vector3 velocidade = Vector3.zero;

    [Header("Para mudar se for preciso fazer input de opcao")]
    public KeyCode codigoDireita;
    public KeyCode codigoEsquerda, codigoAcima, codigoAbaixo;
    public bool dir, esq, baixo, cima;

     [Header("Relativos ao zoom")]
     public float distancia;
     public float rotacao1,rotacao2, rotacao3;
     public float distancia1, distancia2, distancia3;
     [HideInInspector]
     public float nivelZoom ;
     private float rotacaoAtual, rotacaoIr, distanciaIr;

     public NivelCam nCam;

    private void Awake()
    {
        Instancia = this;
        // baseAlvo keeps the target assigned before any other script changes alvo.
        baseAlvo = alvo;
    }

    private void OnEnable()
    {
        // Re-enabling the component resets the level to 0, so the bottom pan limit goes back to
        // altura[0].
        nCam.nivel = 0;
        mover = true;
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;
    }

    // Start is called before the first frame update
    void Start()
    {
        velocidadeBase = velocidadeMovimento;
        distancia = distancia2;
        // nivelZoom starts at preset 3 while distancia and rotacaoAtual start from preset 2
        // values, so the first frames ease from preset 2 toward preset 3.
        nivelZoom = 3;
        rotacaoAtual = rotacao2;
        // An unassigned KeyCode is KeyCode.None, whose name is "None", so any unset binding falls
        // back to WASD.
        if (codigoDireita.ToString() == "None")
        {
            codigoDireita = KeyCode.D;
        }
        if (codigoEsquerda.ToString() == "None")
        {
            codigoEsquerda = KeyCode.A;
        }
        if (codigoAcima.ToString() == "None")
        {
            codigoAcima = KeyCode.W;
        }
        if (codigoAbaixo.ToString() == "None")
        {
            codigoAbaixo = KeyCode.S;
        }
    }

    public void AtivarZoom()
    {
        zoom = true;
    }
    public void DesativarZoom()
    {
        zoom = false;
    }
    public void AtivarMovimento()
    {
        mover = true;
    }
    public void DesativarMovimento()
    {
        mover = false;
    }

     void Update()
     {

        if (mover)
        {
            MoverMouse();
            BaseMovimento();
        }
        if (zoom)
        {
            BaseZoom();
        }

         if (alvo != null)
         {
             // aux is the offset from the world point at the view centre, distancia in front of
             // the camera, to alvo. Adding it to the camera's position gives the spot where alvo
             // would sit at that centre point.
             Vector3 aux = alvo.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.5f, distancia));
             Vector3 aux2 = transform.position + aux;

             transform.position = Vector3.SmoothDamp(transform.position, aux2, ref velocidade, tempoSmooth);
         }
     }
    void MoverMouse()
    {
        if (mover)
        {
            // The edge zones are the outer 2% of the screen. On a screen 1080 pixels high, y at or
            // above 1058.4 pans up, and y at or below 21.6 pans down.
            if (Input.mousePosition.y >= Screen.height * 0.98f)
            {
                cima = true;
            }
            else
            {
                cima = false;
            }
            if (Input.mousePosition.y <= Screen.height * 0.02f)
            {
                baixo = true;
            }
            else
            {
                baixo = false;
            }
            if (Input.mousePosition.x >= Screen.width * 0.98f)
            {
                dir = true;
            }
            else
            {
                dir = false;
            }
            if (Input.mousePosition.x <= Screen.width * 0.02f)
            {
                esq = true;
            }
            else
            {
                esq = false;
            }

            // Right takes priority over left, and up over down, when both hold. For downward
            // panning the mouse path checks -50 and IrAbaixo also checks nCam.altura, so both
            // limits must pass.
            if (dir && alvo.position.x < 64f && mover)
            {
                IrDireita();
            }
            else
            if (esq && alvo.position.x >-43f && mover)
            {
                IrEsquerda();
            }
            if (cima && alvo.position.y < 17f && mover)
            {
                IrAcima();
            }
            else
            if (baixo && alvo.position.y > -50f && mover)
            {
                IrAbaixo();
            }
        }
        
    }

    void BaseMovimento()
    {
        
        if (Input.GetKey(codigoDireita))
        {
            IrDireita();
        }
        else if (Input.GetKey(codigoEsquerda))
        {
            IrEsquerda();
        }
        if (Input.GetKey(codigoAcima))
        {
            IrAcima();
        }
        else if (Input.GetKey(codigoAbaixo))
        {
            IrAbaixo();
        }
        

    }
    /// <summary>
    /// Each step is speed times Time.deltaTime, so pan speed is in units per second whatever the
    /// frame rate. The limit is checked before the step, so alvo can end slightly past 64.
    /// </summary>
    public void IrDireita()
    {
        if (alvo.position.x < 64f)
        {
            alvo.position += Vector3.right * velocidadeMovimento * Time.deltaTime;

        }
    }
    public void IrEsquerda()
    {

        if (alvo.position.x > -43f)
        {
            alvo.position += Vector3.right * -velocidadeMovimento * Time.deltaTime;

        }
    }
    public void IrAcima()
    {
        if (alvo.position.y <17f)
        {
            alvo.position += Vector3.up * velocidadeMovimento * Time.deltaTime;

        }
    }
    public void IrAbaixo()
    {
        // A level past the end of nCam.altura throws here.
        if (alvo.position.y > nCam.altura[nCam.nivel])
        {
            alvo.position += Vector3.up * -velocidadeMovimento * Time.deltaTime;

        }
    }

    /// <summary>
    /// AumentarNivel has no upper bound, and AlterarNivel only ever raises the level.
    /// </summary>
    public void AumentarNivel()
    {
        nCam.nivel++;
    }
    public void AlterarNivel(int n)
    {
        if (nCam.nivel < n)
        {
            nCam.nivel = n;
        }
    }
     void BaseZoom()
     {
         // Lerp with Time.deltaTime as the factor closes a fraction of the remaining gap each
         // frame, so the values ease toward their targets with no fixed end time.
         distancia = Mathf.Lerp(distancia, distanciaIr, Time.deltaTime);
          rotacaoAtual = Mathf.Lerp(rotacaoAtual, rotacaoIr, Time.deltaTime);

         transform.rotation = Quaternion.Euler(rotacaoAtual, transform.eulerAngles.y, transform.eulerAngles.z);

           // Each frame with scroll input moves one preset, and scrolling up lowers nivelZoom
           // toward 1. The result is then clamped to the range 1 to 3.
           if (Input.GetAxis("Mouse ScrollWheel")>0f)
           {
               nivelZoom--;
           }
           else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
           {
               nivelZoom++;
           }
         if (nivelZoom > 3)
         {
             nivelZoom = 3;
         }
         if (nivelZoom < 1)
         {
             nivelZoom = 1;
         }

         // Example: with velocidadeBase 10, pan speed is 10, 15 and 20 for presets 1, 2 and 3.
         switch (nivelZoom)
         {
             case 1:
                 rotacaoIr = rotacao1;
                 distanciaIr = distancia1;
                 velocidadeMovimento = velocidadeBase;
             break;
             case 2:
                 rotacaoIr = rotacao2;
                 distanciaIr = distancia2;
                 velocidadeMovimento = velocidadeBase *1.5f;
                 break;
             case 3:
                 rotacaoIr = rotacao3;
                 distanciaIr = distancia3;
                 velocidadeMovimento = velocidadeBase * 2;
                 break;
         }


     }
}
