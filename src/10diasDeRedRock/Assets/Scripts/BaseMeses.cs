/*
 * Each frame it copies the shared calendar into a month display. It reads year, day and month from
 * CalendarioRelogio.Instancia, writes the localized year label, moves a day marker onto the
 * matching slot and picks the season sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseMeses : MonoBehaviour
{
    public int dia;
    CalendarioRelogio cr;
    public Transform localDia;
    public Transform[] dias;

    private int mes;
    public Sprite spring;
    public Sprite summer;
    public Sprite autum;
    public Sprite winter;

    public Image imagemMes;

    public Text textoAno;
    private string idiomaAno;
    private int ano;

    void Start()
    {
        cr = CalendarioRelogio.Instancia;

    }

    private void Update()
    {
        idiomaAno = textoAno.gameObject.GetComponent<IdiomaTexto>().textos[Preferencias.Instancia.escolha];
        ano = cr.ano;
        textoAno.text = idiomaAno + ": " + ano;

        dia = cr.dia;
        mes = cr.mes;
        // dia is 1-based, so day 1 uses dias[0]; dias needs an entry for every day the calendar
        // can reach.
        localDia.position = dias[dia - 1].position;

        if (mes == 1)
        {
            imagemMes.sprite = spring;
        }
        else if (mes == 2)
        {
            imagemMes.sprite = summer;
        }
        else if (mes == 3)
        {
            imagemMes.sprite = autum;
        }
        else
        {
            imagemMes.sprite = winter;
        }
    }
}
