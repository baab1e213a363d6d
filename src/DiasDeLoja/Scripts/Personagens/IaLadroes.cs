/*
 * Runs a thief that is listed in MasterLimpeza.Ratos while it is enabled. While the day timer runs
 * it heads for a random lugaresRoubar target, and otherwise it heads for the exit. After waiting
 * at its destination it flees and costs the player money.
 */
using System.Collections.Generic;
using UnityEngine;

public class IaLadroes : MonoBehaviour
{
    private MasterLimpeza mestre;

    private float tempoRoubo;
    private MovimentoNav movimento;
    private float distancia;
    void OnEnable()
    {
        tempoRoubo = 3;
        movimento = GetComponent<MovimentoNav>();
        mestre = MasterLimpeza.Instancia;
        mestre.Ratos.Add(this);
    }

    void OnDisable()
    {
        mestre.Ratos.Remove(this);
    }


    public void IrRoubar() {
        if(Portal.Instancia.ligarTimer){
            if(MasterLimpeza.Instancia.lugaresRoubar.Count > 0){
                GetComponent<MovimentoNav>().DefinindoLocal(mestre.lugaresRoubar[Random.Range(0,mestre.lugaresRoubar.Count)].gameObject.transform);
            }
            else{
                GetComponent<MovimentoNav>().DefinindoLocal(Portal.Instancia.saida.transform);           
            }
        }
        else{
            GetComponent<MovimentoNav>().DefinindoLocal(Portal.Instancia.saida.transform);
        }
    }

    public void Fugir(){
        // The 10 money is charged only if the thief is not already bound for the exit, so the
        // repeated calls from Update cost it once.
        if(movimento.destino != Portal.Instancia.saida.transform){
            //Valor que será subtraido quando o rato sair
            PopUpDinheiro.Instancia.Alarmar(-10);
            FinancasePlasma.Instancia.AlterandoDinheiro(-10);
            movimento.DefinindoLocal(Portal.Instancia.saida.transform);
        }
    }

    private void Update()
    {
        // After a total of 3 seconds within 1 unit of its destination, the thief flees; tempoRoubo
        // is reset only in OnEnable.
        distancia = Vector3.Distance(transform.position,movimento.destino.position);
        if(distancia < 1){
            if(tempoRoubo > 0){
                tempoRoubo -= Time.deltaTime;
            }
            else{
                Fugir();
            }
        }
    }
}
