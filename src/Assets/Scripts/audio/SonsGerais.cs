/*
 * Singleton registered on enable that plays one-shot clips through its AudioSource.
 */
using UnityEngine;

public class SonsGerais : MonoBehaviour
{
    public static SonsGerais Instance;
    AudioSource source;

    void OnEnable()
    {
        Instance = this;

        source = GetComponent<AudioSource>();
    }

    public void Tocar(AudioClip clipe)
    {
        // Setting the volume on every call overrides any change made elsewhere.
        source.volume = 0.5f;
        source.PlayOneShot(clipe);
    }
}
