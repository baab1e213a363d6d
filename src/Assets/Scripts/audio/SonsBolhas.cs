/*
 * Som groups a clip with a pitch and volume. SonsBolhas is a singleton that plays the bubble clip
 * with rising pitch. Each TocarBolhas plays at the current pitch and then raises it by 0.05,
 * wrapping back to 1 at 3. If no call comes for 3 seconds, Update resets the pitch to 1.
 */
using UnityEngine;

[System.Serializable]
public class Som
{
    public AudioClip som;
    public float pitch;
    public float volume;
}

public class SonsBolhas : MonoBehaviour
{
    public static SonsBolhas Instancia;
    AudioSource aSource;
    public Som bolhas;
    float contador;

    void Awake()
    {
        Instancia = this;
        aSource = GetComponent<AudioSource>();
        contador = 3;
    }


    void Start()
    {
        aSource.pitch = 1;
        bolhas.pitch = 1;
    }

    public void TocarBolhas()
    {
        // Each call restarts the 3-second window. Example: five quick calls play at 1.0, 1.05,
        // 1.1, 1.15 and 1.2.
        contador = 3;

        aSource.pitch = bolhas.pitch;
        if (bolhas.pitch < 3)
        {
            bolhas.pitch += 0.05f;
        }
        else
        {
            bolhas.pitch = 1;
        }

        aSource.PlayOneShot(bolhas.som);
    }

    void Update()
    {
        if(contador > 0)
        {
            contador -= Time.deltaTime;
        }
        else
        {
            contador = 3;
            bolhas.pitch = 1;
        }
    }
}
