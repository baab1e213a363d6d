/*
 * Saves and restores the whole game through ES3 key-value storage. SalvarGeral walks the floors in
 * andar and, for each floor whose parent object is active, stores its front flag and every slot.
 * It then stores the open-floor array and calls the spookie and totem savers, the date, finances,
 * camera level and Construcoes. CarregarGeral reads the same keys in the same order, so any key
 * change must be made on both sides. Start shows the load object only when a save file exists;
 * CarregarGeral relies on this because it loads without checking for keys.
 */
using UnityEngine;

public class Salvamento : MonoBehaviour
{

    public static Salvamento Instancia;

    public GameObject load;
    public Andar[] andar;

    public bool[] andaresAberto;

    Construcoes construcoes;
    void Awake()
    {
        Instancia = this;
    }
    void Start()
    {
        if(ES3.FileExists()){
            load.SetActive(true);
        }
        else{
            load.SetActive(false);
        }
        construcoes = Construcoes.Instancia;
    }

    public void SalvarGeral()
    {
        // Floors whose parent is inactive stay false.
        andaresAberto = new bool[andar.Length];
        for (int i = 0; i < andar.Length; i++)
        {
            if(andar[i].gameObject.transform.parent.gameObject.activeSelf){
                andaresAberto[i] = true;
                if(andar[i].frenteAndar.activeSelf){
                    // frenteAberta is only ever set true here, so once a front is open it is saved
                    // as open.
                    andar[i].frenteAberta = true;
                }
                // andar.ToString() on an array yields its type name rather than an element, so the
                // key is a fixed prefix plus the floor index.
                ES3.Save("frenteAberta"+andar.ToString()+i,andar[i].frenteAberta);
                SalvarInfosLojas(i);
            }
        }

        ES3.Save("andaresAbertos",andaresAberto);
        GetComponent<SalvarSpookies>().Salvando();
        GetComponent<SalvarTotens>().Salvar();

        SalvarDataGame();
        SalvarFinancas();
        SalvarNivelAndar();
        construcoes.Salvar();
    }

    public void CarregarGeral()
    {
        //Vai pegar todos os andares que estavam ativos na ultima vez que foi salvo o jogo
        andaresAberto = ES3.Load<bool[]>("andaresAbertos");

        for(int i = 0; i < andar.Length; i++){
            // Floors are only activated, never deactivated, so a floor already open in the scene
            // stays open. andaresAberto must have at least andar.Length entries.
            if(andaresAberto[i]){
                andar[i].gameObject.transform.parent.gameObject.SetActive(true);
            }
            if(andar[i].gameObject.transform.parent.gameObject.activeSelf){
                andar[i].frenteAberta = ES3.Load<bool>("frenteAberta"+andar.ToString()+i);
                if(andar[i].frenteAberta){
                    andar[i].frenteAndar.SetActive(true);
                }

                CarregarInfosLojas(i);
            }
            // AjustarNivel runs for every floor, open or not.
            andar[i].AjustarNivel();
        }

        GetComponent<SalvarSpookies>().Carregando();
        GetComponent<SalvarTotens>().Carregar();

        CarregarDataGame();
        CarregarFinancas();
        CarregarNivelAndar();
        construcoes.Carregar();
    }

    //area de salvar info de construcoes
    public void SalvarInfosLojas(int numAndar){
        for (int i = 0; i < andar[numAndar].slots.Length; i++)
        {
            // Each key joins the floor index, the slot's ToString text (for a Unity component, its
            // GameObject name and type) and the slot index, so renaming or reordering slots leaves
            // old saves unmatched.
            ES3.Save("casaAberta"+numAndar+andar[numAndar].slots[i].ToString()+i,andar[numAndar].slots[i].habilitado);
            ES3.Save("infoCasa"+numAndar+andar[numAndar].slots[i].ToString()+i,andar[numAndar].slots[i].id);
        }
        for (int i = 0; i < andar[numAndar].slotsFrente.Length; i++)
        {
            ES3.Save("infoFrente"+numAndar+andar[numAndar].slotsFrente[i].ToString()+i,andar[numAndar].slotsFrente[i].id);
        }
    }

    public void CarregarInfosLojas(int numAndar){
        for (int i = 0; i < andar[numAndar].slots.Length; i++)
        {
            // Disabled slots are hidden; enabled ones get their id back before ConstruirLoad
            // rebuilds them.
            if(ES3.Load<bool>("casaAberta"+numAndar+andar[numAndar].slots[i].ToString()+i)){
                andar[numAndar].slots[i].habilitado = true;
                andar[numAndar].slots[i].gameObject.SetActive(true);
                andar[numAndar].slots[i].id = ES3.Load<int>("infoCasa"+numAndar+andar[numAndar].slots[i].ToString()+i);
                andar[numAndar].slots[i].ConstruirLoad();
            }else{
                andar[numAndar].slots[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < andar[numAndar].slotsFrente.Length; i++)
        {

            // Front slots are always rebuilt, with no enabled flag.
            andar[numAndar].slotsFrente[i].id =  ES3.Load<int>("infoFrente"+numAndar+andar[numAndar].slotsFrente[i].ToString()+i);

            andar[numAndar].slotsFrente[i].ConstruirLoad();
        }
    }

    #region CALENDARIO E RELOGIO
    public void SalvarDataGame()
    {
        ES3.Save<int>("dia",CalendarioRelogio.Instancia.dia);
        ES3.Save<int>("mes",CalendarioRelogio.Instancia.mes);
        ES3.Save<int>("ano",CalendarioRelogio.Instancia.ano);

    }

    public void CarregarDataGame(){
        CalendarioRelogio.Instancia.dia = ES3.Load<int>("dia");
        CalendarioRelogio.Instancia.mes = ES3.Load<int>("mes");
        CalendarioRelogio.Instancia.ano = ES3.Load<int>("ano");
    }

    #endregion
    #region Dinheiro e Plasma
    public void SalvarFinancas(){
        ES3.Save<int>("dinheiro",FinancasePlasma.Instancia.dinheiroAtual);
        ES3.Save<int>("plasma",FinancasePlasma.Instancia.plasma);
    }

    public void CarregarFinancas(){

        FinancasePlasma.Instancia.dinheiroAtual = ES3.Load<int>("dinheiro");
        FinancasePlasma.Instancia.plasma = ES3.Load<int>("plasma");
    }
    #endregion

    public void SalvarNivelAndar(){
        ES3.Save<int>("NivelCam",Movimentacao.Instancia.nCam.nivel);
    }

    public void CarregarNivelAndar(){
        Movimentacao.Instancia.nCam.nivel = ES3.Load<int>("NivelCam");
    }
}
