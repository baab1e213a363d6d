/*
 * Each frame moves this object up or down at velocidade units per second toward the height in
 * niveis for the camera's current level, mov.nCam.nivel. niveis needs an entry for every level
 * value, or the indexing throws.
 */
using UnityEngine;

public class NivelLava : MonoBehaviour
{
    int nivelAtual;
    public float[] niveis;
    float localAtual;
    public float velocidade;
    Movimentacao mov;
    void Start()
    {
        mov = Camera.main.gameObject.GetComponent<Movimentacao>();
    }

    void Update()
    {
        nivelAtual = mov.nCam.nivel;
        localAtual = niveis[nivelAtual];

        // The 0.1 dead band on each side keeps the object from jittering around the target height.
        if (transform.position.y > localAtual + 0.1f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - velocidade * Time.deltaTime, transform.position.z);
        }
        else if (transform.position.y < localAtual - 0.1f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + velocidade * Time.deltaTime, transform.position.z);
        }
    }
}
