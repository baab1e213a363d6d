/*
 * Singleton that plays the spookys clip with pitch taken from a percentage. Example: 0 gives 0.5,
 * 50 gives 1.0, and 100 gives 1.5.
 */
using UnityEngine;

public class SonsSpooky : MonoBehaviour
{
    public static SonsSpooky Instancia;
    AudioSource aSource;
    public Som spookys;

    void Awake()
    {
        Instancia = this;
        aSource = GetComponent<AudioSource>();
    }

    public void TocarSom(float porcentagem)
    {
        aSource.pitch = 0.5f + (porcentagem / 100);
        aSource.clip = spookys.som;

        // Play restarts the clip instead of layering copies.
        aSource.Play();
    }
}
