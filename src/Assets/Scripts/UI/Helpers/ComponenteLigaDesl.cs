/*
 * Each frame mirrors a parent's state onto a child. If componentePai is active and enabled, or
 * objetoPai is active, componenteFilho is enabled and objeto is activated; otherwise both are
 * turned off. Any field left null is skipped.
 */
using UnityEngine;

public class ComponenteLigaDesl : MonoBehaviour
{
    public MonoBehaviour componentePai;
    public MonoBehaviour componenteFilho;
    public GameObject objetoPai;
    public GameObject objeto;

	void Update ()
    {
		if(componentePai != null)
        {
            // isActiveAndEnabled is true only when the component is enabled and its GameObject is
            // active in the hierarchy.
            if(componentePai.isActiveAndEnabled == true)
            {
                if(componenteFilho != null)
                {
                    componenteFilho.enabled = true;
                }

                if(objeto != null)
                {
                    objeto.SetActive(true);
                }
            }
            else
            {
                if (componenteFilho != null)
                {
                    componenteFilho.enabled = false;
                }

                if (objeto != null)
                {
                    objeto.SetActive(false);
                }
            }
        }

        // When both parents are set, this check runs second and overwrites the first, so
        // objetoPai's state wins for the frame.
        if (objetoPai != null)
        {
            // activeSelf looks only at objetoPai's own flag and ignores whether its parents are
            // inactive.
            if (objetoPai.activeSelf == true)
            {
                if (componenteFilho != null)
                {
                    componenteFilho.enabled = true;
                }

                if (objeto != null)
                {
                    objeto.SetActive(true);
                }
            }
            else
            {
                if (componenteFilho != null)
                {
                    componenteFilho.enabled = false;
                }

                if (objeto != null)
                {
                    objeto.SetActive(false);
                }
            }
        }

    }
}
