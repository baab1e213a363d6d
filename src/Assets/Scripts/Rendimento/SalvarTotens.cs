/*
 * Saves and restores totems with Easy Save (ES3). For each active totem, its Level is stored under
 * a key made from its array index plus its object name. A bool array marking which indices were
 * active is stored as well. Carregar reads that array back, reactivates the flagged totems,
 * restores their levels, and shows a totem's porta when its level is above 0.
 */
using UnityEngine;

public class SalvarTotens : MonoBehaviour
{
    public Totens[] totem;
    public bool[] ativos;
    
    void Start()
    {
        ativos = new bool[totem.Length];
    }

    public void Salvar()
    {
        for(int a = 0; a < totem.Length;a++)
        {
            if (totem[a].gameObject.activeSelf)
            {
                // The key includes the object name, so renaming a totem's GameObject stops earlier
                // saves from loading for it.
                ES3.Save<int>("Totem" + a + totem[a].gameObject.name, totem[a].totem.Level);

                ativos[a] = true;
            }
        }

        ES3.Save<bool[]>("ListaAtivosTotens", ativos);
    }

    public void Carregar()
    {
        // The loaded array needs at least totem.Length entries, or the loop indexing throws.
        ativos = ES3.Load<bool[]>("ListaAtivosTotens");

        for (int a = 0; a < totem.Length; a++)
        {
            if (ativos[a] == true)
            {
                totem[a].gameObject.SetActive(true);

                totem[a].totem.Level = ES3.Load<int>("Totem" + a + totem[a].gameObject.name);

                if (totem[a].totem.Level > 0)
                {
                    totem[a].porta.gameObject.SetActive(true);
                }
            }
        }
    }
}
