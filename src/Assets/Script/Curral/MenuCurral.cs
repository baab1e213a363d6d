/*
 * Singleton menu for the pen held in curralAtual. Each frame it shows the icon of every filled
 * slot and hides empty ones. Its buttons spawn a slime for 100 money or remove one for a 50
 * refund. CurralSlimes.IndicarLoja sets curralAtual and then enables this menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCurral : MonoBehaviour
{
    public static MenuCurral Instancia;
    public CurralSlimes curralAtual;

    public Button[] slotsMenu;
    public Image[] icones;
    MenuCurral()
    {
        Instancia = this;
    }

    private void OnEnable()
    {
        Atualizar();
    }

    public void Atualizar()
    {
        // icones is indexed alongside slimeSlots, so it must not be longer than slimeSlots.
        for (int i = 0; i < icones.Length; i++)
        {
            if (curralAtual.slimeSlots[i] != null)
            {
                icones[i].enabled = true;
                icones[i].sprite = curralAtual.slimeSlots[i].icone;
            }
            else
            {
                icones[i].enabled = false;
            }
        }
    }

    public void NascerSlimeSlot(int num)
    {
        if (curralAtual.slimeSlots[num] == null)
        {
            curralAtual.Alocando(num);
            FinancasePlasma.Instancia.AlterandoDinheiro(-100);
            PopUpDinheiro.Instancia.Alarmar(-100);
        }
           
    }

    public void RemoverSlime(int num)
    {
        if (curralAtual.slimeSlots[num] != null)
        {
            curralAtual.Retirando(num);
            FinancasePlasma.Instancia.AlterandoDinheiro(50);
            PopUpDinheiro.Instancia.Alarmar(50);
        }
    }
    // Update is called once per frame
    void Update()
    {
        Atualizar();
    }
}
