/*
 * On Awake, picks a random clip from audios and plays it on this object's AudioSource. With an
 * empty array, it plays the clip already assigned.
 */
using UnityEngine;

public class SomRandom : MonoBehaviour
{
    public AudioClip[] audios;
    AudioSource aSource;

    void Awake()
    {
        aSource = GetComponent<AudioSource>();

        if(audios.Length > 0)
        {
            // The integer Random.Range excludes its max, so every index is valid.
            aSource.clip = audios[Random.Range(0, audios.Length)];
        }

        aSource.Play();
    }
}
