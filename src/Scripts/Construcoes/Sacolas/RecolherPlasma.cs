/*
 * Plasma pickup that is flung sideways by a random impulse and can only be collected after half a
 * second. On mouse-over it plays the bubble sound and replaces itself with a MoverPara in
 * collecting mode.
 */
using UnityEngine;

public class RecolherPlasma : MonoBehaviour
{
    Collider col;
    public GameObject movedor;
    public float limiteLocal;
    float tempoCol = 0.5f;

    void OnEnable()
    {
        col = GetComponent<Collider>();
        // The collider starts off so the pickup cannot be hovered straight away; Update turns it
        // back on once tempoCol reaches zero.
        col.enabled = false;
    }


    // Start is called before the first frame update
    void Start()
    {
        // The int range gives -10 to 9 on both x and z.
        GetComponent<Rigidbody>().AddForce(Random.Range(-10, 10), 0, Random.Range(-10, 10), ForceMode.Impulse);
    }

    private void OnMouseOver()
    {
        SonsBolhas.Instancia.TocarBolhas();
        Instantiate(movedor, transform.position, movedor.transform.rotation).GetComponent<MoverPara>().coletando = true;
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        tempoCol -= Time.deltaTime;
        if(tempoCol <= 0)
        {
            col.enabled = true;
        }

        // Drifts back 0.01 per frame until z is no longer above limiteLocal.
        if (transform.position.z > limiteLocal)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.01f);
        }
    }
}
