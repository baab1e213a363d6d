/*
 * Rocks the object's z rotation in a sine wave of m_Amplitude degrees, one full swing every
 * m_Period seconds.
 */
using UnityEngine;

public class BaterAsas : MonoBehaviour {

	public float m_Amplitude = 1f;
	public float m_Period = 1f;

	void Update()
	{
		float theta = Mathf.Sin(2f * Mathf.PI * Time.time / m_Period) * m_Amplitude;
		transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, theta);

	}
}
