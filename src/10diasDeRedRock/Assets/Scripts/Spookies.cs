/*
 * Runs in edit mode; while the game is not playing, it adds itself to
 * SalvarSpookies.Instancia.spookies once, skipping the add if it is already listed.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class Spookies : MonoBehaviour
{
    public Slider slider;

    void Start()
    {
        if (!Application.isPlaying)
        {
            if (!SalvarSpookies.Instancia.spookies.Contains(this))
            {
                SalvarSpookies.Instancia.spookies.Add(this);
            }
        } 
    }

    

   
}
