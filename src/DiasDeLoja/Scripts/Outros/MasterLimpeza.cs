/*
 * Scene-wide registry reached through Instancia, which Awake sets; it holds dirty and clean spots,
 * rob targets and the thieves that register themselves.
 */
using System.Collections.Generic;
using UnityEngine;

public class MasterLimpeza : MonoBehaviour
{

    
    public static MasterLimpeza Instancia;

    public List<LocalSujeira> sujos;
    public List<LocalSujeira> limpos;

    public List<CicloCompra> lugaresRoubar;
    public List<IaLadroes> Ratos;

    //Menu de informacoes dos slimes
    public GameObject menuSlimes;

    void Awake()
    {
        Instancia = this;
    }

}
