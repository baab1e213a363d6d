using UnityEngine;


public class Oscillator : MonoBehaviour
{

    public float m_Amplitude = 1f;
    public float m_Period = 1f;

    //direction of the osscilation
    public Vector3 m_Direction = Vector3.up;
    private Vector3 m_StartPosition;

    void Start()
    {
        //Posicao original
        m_StartPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves up to m_Amplitude along m_Direction on each side of the start point, one cycle per
        // m_Period.
        Vector3 offset = m_Direction * m_Amplitude * Mathf.Sin(2f * Mathf.PI * Time.time / m_Period);

        transform.position = m_StartPosition + offset;
    }

}
