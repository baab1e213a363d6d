/*
 * Saves and loads each spookie's active state and slider value under keys indexed by its position
 * in spookies, so reordering the list remaps saved data. The script runs in edit mode, but
 * Instancia is assigned only outside play mode, and saving and loading happen only during play.
 * ativos is sized in Start, so both methods need Start to have run.
 */
using System.Collections.Generic;
using UnityEngine;
[ExecuteInEditMode]
public class SalvarSpookies : MonoBehaviour
{
    public List<Spookies> spookies;
    public bool[] ativos;

    public static SalvarSpookies Instancia;
    public void Awake()
    {
        if (!Application.isPlaying)
        {
            Instancia = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        if(Application.isPlaying){
            ativos = new bool[spookies.Count];
        }
    }

    public void Salvando()
    {
        if(Application.isPlaying){
            for (int i = 0; i < spookies.Count; i++)
            {
                if (spookies[i].gameObject.activeSelf)
                {
                    ativos[i] = true;
                }
                else
                {
                    ativos[i] = false;
                }
                ES3.Save<bool>("spkAtivo" +i, ativos[i]);
                ES3.Save<float>("spksValue" +i, spookies[i].slider.value);
            }
        }
    }

    public void Carregando()
    {
        if (Application.isPlaying)
        {
            for (int i = 0; i < spookies.Count; i++)
            {
                // A missing key leaves that spookie as it is in the scene.
                if(ES3.KeyExists("spkAtivo"+i))
                {
                    ativos[i] = ES3.Load<bool>("spkAtivo" +i);
                    if(ativos[i])
                    {
                        // FocarCamera is turned off before activation, so it is disabled when the
                        // object comes back on load.
                        if (spookies[i].GetComponent<FocarCamera>())
                        {
                            spookies[i].GetComponent<FocarCamera>().enabled = false;
                        }
                        spookies[i].gameObject.SetActive(true);
                        // Raises maxValue when a saved value is at or above it, so the slider does
                        // not clamp that value: max 10 and saved 12 give max 13 and value 12.
                        if(spookies[i].slider.maxValue <= ES3.Load<float>("spksValue" +i)){
                            spookies[i].slider.maxValue = ES3.Load<float>("spksValue" +i) + 1;
                        }
                        spookies[i].slider.value = ES3.Load<float>("spksValue" +i);
                    }
                    else
                    {
                        spookies[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
