using UnityEngine;
using UnityEngine.Events;

public class Totens : MonoBehaviour
{
    public GameObject spookyAbridor;
    public GameObject spookyLeveler;
    public Animator porta;
    public int custoLevel;
    public LevelTotem totem;

    public UnityEvent[] eventoLevel;

    //Variavel usada apenas para regular a quantidade de slimes por level de totem
    private int quantidadePorLevel;

    //Referencia estatica de portal
    private Portal portal;
    //Vai deixar as portas do totem fechadas até o andar comprar a quarta venda ou até novo andar for criado
    public bool aberto;

    //Controle de upLevel
    public SpriteRenderer[] levels;
    private Color corChars;
    /// <summary>
    /// The setter runs Abrindo or Fechando on every assignment, even a repeated value. Update
    /// assigns it every frame.
    /// </summary>
    public bool Aberto { get => aberto; 
    set{
        aberto = value;

        if(value){
            Abrindo();
        }else{
            Fechando();
        }
    }
    }

    public void Abrindo()
    {
        // The animation only plays while the door is active. Renovar hides the door at level 0.
        if(porta != null){
            if(porta.gameObject.activeSelf){
                porta.Play("Abrir");
            }
        }
    }

    public void Fechando()
    {
        if(porta != null){
            if(porta.gameObject.activeSelf){
                porta.Play("Fechar");
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        portal = Portal.Instancia;
        corChars = Color.white;
        //Configurar level para nivel dos slimes do totem
        for(int i = 0; i < totem.Level; i++){
            levels[i].color = corChars;
        }
    }

    public void LevelUpTotem(){
        // Level stops at 5, so levels and eventoLevel need at least five entries.
        if(totem.Level < 5){
            totem.Level += 1;
            for(int i = 0; i < totem.Level; i++){
                levels[i].color = corChars;
            }
            // Reaching level 1 fires eventoLevel[0], level 5 fires eventoLevel[4].
            if(eventoLevel[totem.Level-1] != null){
                eventoLevel[totem.Level-1].Invoke();
            }
        }
        
    }

    /// <summary>
    /// Sets today's quota to 7 + Level * 3, or Level * 10 in turbo mode. Level 2 gives 13, or 27 in
    /// turbo.
    /// </summary>
    public void Renovar(){
        quantidadePorLevel = 3;
        if(Portal.Instancia.modoTurbo){
            quantidadePorLevel = 10;
        }
        totem.quantidade = 7 + totem.Level * quantidadePorLevel;

        if(totem.Level == 0 && gameObject.activeSelf){
            porta.gameObject.SetActive(false);
        }
        // Only active totems above level 0 are added to the portal's list. A level 0 totem spawns
        // nobody.
        if(totem.Level > 0 && gameObject.activeSelf){
            porta.gameObject.SetActive(true);
            portal.clientes.Add(totem);
        }
        for(int i = 0; i < totem.Level; i++){
            levels[i].color = corChars;
        }
    }
    void Update()
    {
        Aberto = CalendarioRelogio.Instancia.cicloAnda;
    }
}
