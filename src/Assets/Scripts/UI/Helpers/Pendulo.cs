/*
 * Swings the object's rotation back and forth as a sine wave, with amplitude and period randomized
 * each time it is enabled and direction scaling the angle on each axis.
 */
using UnityEngine;

public class Pendulo : MonoBehaviour
{
    [Range(0, 4)]
    public float amplitudeMin;
    [Range(0, 4)]
    public float amplitudeMax;
    private float amplitude;
    public float period;
    public Vector3 direction;
    private Vector3 startRotation;
    private float pos;

    void OnEnable()
    {
        amplitude = Random.Range(amplitudeMin, amplitudeMax);
        // Period is re-rolled from its own current value, so each re-enable can drift it another
        // half second; e.g. 2 may become 2.3, then anything in 1.8–2.8.
        period = Random.Range(period - 0.5f, period + 0.5f);
    }
    void Update()
    {
        // Angles are in degrees, so with amplitude at most 4 the tilt stays within 4 degrees per
        // unit of direction.
        pos = amplitude * Mathf.Sin(2 * Mathf.PI * Time.time / period);
        transform.rotation = Quaternion.Euler((pos * direction.x), (pos * direction.y), (pos * direction.z));
    }
}
