/*
 * Gives the Animator a random playback speed between 0.8 and 1.2.
 */
using UnityEngine;

public class RVelocidadeAnima : MonoBehaviour
{
    private Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
        anim.speed = Random.Range(0.8f,1.2f);
    }
}
