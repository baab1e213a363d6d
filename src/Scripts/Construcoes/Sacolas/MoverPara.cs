/*
 * Moves a plasma object every physics step. By default it heads for local, and on arrival it feeds
 * that object's PlasmaFill and blob and is destroyed. When coletando is set, as RecolherPlasma
 * does, it flies to a point beside the main camera, adds one plasma to the finances and is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoverPara : MonoBehaviour
{
    public bool coletando;
    public float velocidade;
    public Transform local;
    public PlasmaFill pf;
    private Vector3 lugarCam;
    float dist;
    Particulas part;

    void OnEnable()
    {
        part = GetComponent<Particulas>();
    }

    void FixedUpdate()
    {
        if (!coletando)
        {
            if (local != null)
            {
                // velocidade is a distance per physics step, not per second.
                transform.position = Vector3.MoveTowards(this.transform.position, local.position, velocidade);
                dist = Vector3.Distance(this.gameObject.transform.position, local.position);
                if (pf == null)
                {
                    // The PlasmaFill is looked up on local only when none was assigned.
                    pf = local.gameObject.GetComponent<PlasmaFill>();
                }
            }

            // Arrival means within 0.2 units of the target.
            if (dist <= 0.2f)
            {
                pf.AdcionaPlasma();
                pf.AtivarBlob();
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (part.enabled)
            {
                // Particles are turned off once, when collecting begins.
                part.enabled = false;
            }
            // The target is 3 units left, 1 up and 1 forward of the camera, recomputed each step
            // so it follows the camera.
            lugarCam = new Vector3(Camera.main.transform.position.x-3, Camera.main.transform.position.y + 1, Camera.main.transform.position.z + 1);
            transform.position = Vector3.MoveTowards(this.transform.position, lugarCam, velocidade);
            dist = Vector3.Distance(this.gameObject.transform.position, lugarCam);

            if (dist <= 0.2f)
            {
                FinancasePlasma.Instancia.AlterandoPlasma(1);
                Destroy(this.gameObject);
            }
        }
    }
}
