/*
 * Builds the game's scene 0 entirely in code. Carregar registers Montar as that scene and loads
 * it, and Montar creates every object, attaches its components and fills in their fields. Small
 * helpers (Obj, Ui, Com, Solido, Imagem and others) create an object, add a component through a
 * field-setting callback or add a box collider, so most objects take one chained expression.
 * Prefabs made through Player.MakePrefab (slimes, rat, hunter, shops, effects) are handed to the
 * components that use them, while scene objects sit at fixed positions. Localized text is kept as
 * two-element arrays, Portuguese first and English second, matching the idioma value copied into
 * Preferencias.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.AI;

//Cena 0 do jogo montada em codigo: os objetos, seus componentes e os valores que o arquivo da cena e os prefabs guardam
public static class Cena
{
    //Idioma escolhido (0 portugues, 1 ingles)
    public static int idioma;

    /// <summary>
    /// Player.scenes is assigned before LoadScene(0) so that scene index 0 refers to Montar, the
    /// array's only entry; idioma should already be set by then, because Montar copies it into
    /// Preferencias.
    /// </summary>
    public static void Carregar()
    {
        Player.scenes = new Action[] { Montar };
        Player.LoadScene(0);
    }

    /// <summary>
    /// Creates a named object under pai at a local position; with pai null the position is in world
    /// space, and with ui true the object gets a RectTransform, which is what
    /// EventSystem.IsPointerOverGameObject checks to treat it as interface.
    /// </summary>
    static GameObject Obj(string nome, Transform pai, float x = 0, float y = 0, float z = 0, bool ui = false)
    {
        var g = ui ? new GameObject(nome, typeof(RectTransform)) : new GameObject(nome);
        // The false argument keeps the new local values instead of preserving a world position, so
        // the localPosition set next is measured from the parent.
        g.transform.SetParent(pai, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }
    static GameObject Ui(string nome, Transform pai, float x = 0, float y = 0) => Obj(nome, pai, x, y, 0, true);
    /// <summary>
    /// Prefab objects come from Player.MakePrefab rather than Obj, so they take no parent or
    /// position here; the components that spawn them decide where copies appear.
    /// </summary>
    static GameObject Prefab(string nome) => Player.MakePrefab(new GameObject(nome));
    /// <summary>
    /// Adds the component and then runs the optional setter on it, returning the component so a
    /// call can continue with .gameObject.Com&lt;...&gt;() to stack several components on one
    /// object.
    /// </summary>
    static T Com<T>(this GameObject g, Action<T> campos = null) where T : Component
    {
        var c = g.AddComponent<T>();
        campos?.Invoke(c);
        return c;
    }
    /// <summary>
    /// Adds a box collider 2 units deep; a trigger is stretched to height 6, so Solido(1, true)
    /// gives size (1, 6, 2). Collider.Toca counts two boxes as touching when each axis gap times 2
    /// is at most the sum of their sizes, so a taller trigger catches objects over a wider vertical
    /// band.
    /// </summary>
    static GameObject Solido(this GameObject g, float tamanho, bool gatilho = false, string tag = null)
    {
        g.Com<BoxCollider>(c => { c.size = new Vector3(tamanho, gatilho ? 6 : tamanho, 2); c.isTrigger = gatilho; });
        if (tag != null) g.tag = tag;
        return g;
    }
    /// <summary>
    /// Sprites and clips here carry only a name, which is how the rest of the scene tells them
    /// apart.
    /// </summary>
    static Sprite Sprite(string nome) => new Sprite { name = nome };
    static AudioClip Clip(string nome) => new AudioClip { name = nome };
    static Text Texto(string nome, Transform pai, string texto = "") => Ui(nome, pai).Com<Text>(t => t.text = texto);
    /// <summary>
    /// Listeners are added in the order given, and UnityEvent.Invoke calls them in that order over
    /// a copy of the list, so a listener that removes others does not disturb the call in progress.
    /// </summary>
    static Button Botao(string nome, Transform pai, params UnityAction[] acoes)
    {
        var b = Ui(nome, pai).Com<Button>();
        foreach (var a in acoes) b.onClick.AddListener(a);
        return b;
    }
    /// <summary>
    /// The SpriteRenderer is created together with the object, so components added afterwards, such
    /// as OlhosSlimes, find it through GetComponent.
    /// </summary>
    static SpriteRenderer Imagem(string nome, Transform pai, float x = 0, float y = 0) => Obj(nome, pai, x, y).Com<SpriteRenderer>(s => s.sprite = Sprite(nome));
    /// <summary>
    /// Builds a short-lived effect prefab: a sprite of the same name plus DisabDestruir with the
    /// given time and destruir set.
    /// </summary>
    static GameObject Efeito(string nome, float tempo)
    {
        var g = Prefab(nome);
        g.Com<SpriteRenderer>(s => s.sprite = Sprite(nome));
        g.Com<DisabDestruir>(d => { d.tempo = tempo; d.destruir = true; });
        return g;
    }
    /// <summary>
    /// Adds a child named Corpo whose Animator starts in the given state string, the value
    /// Animator.Play would otherwise store, plus RVelocidadeAnima on the same child.
    /// </summary>
    static GameObject Corpo(GameObject g, string animacao)
    {
        Obj("Corpo", g.transform).Com<Animator>(a => a.state = animacao).gameObject.Com<RVelocidadeAnima>();
        return g;
    }
    /// <summary>
    /// Eyes sit half a unit above the parent's origin; OlhosSlimes copies its lado flag into the
    /// sprite's flipX every frame.
    /// </summary>
    static OlhosSlimes Olho(string nome, Transform pai) => Imagem(nome, pai, 0, 0.5f).gameObject.Com<OlhosSlimes>();

    /// <summary>
    /// Order inside matters where a later object needs an earlier one: the effect prefabs and
    /// bolhaPlasma exist before the client and shops reference them, and the totems exist before
    /// the Spooky interface is built around them.
    /// </summary>
    static void Montar()
    {
        //Gerenciador do jogo
        var gerente = new GameObject("Gerente");
        // The setter runs right after AddComponent, so escolha receives idioma, the index used to
        // pick the Portuguese or English entry of every text array below.
        gerente.Com<Preferencias>(p => p.escolha = idioma);
        var construcoes = gerente.Com<Construcoes>();
        var financas = gerente.Com<FinancasePlasma>(f => { f.dinheiroInicial = 500; f.plasmaInicial = 20; });
        // The calendar starts on day 1, month 1, year 1; the four season sprites are in the order
        // spring, summer, autumn, winter.
        var calendario = gerente.Com<CalendarioRelogio>(c => { c.dia = 1; c.mes = 1; c.ano = 1; c.tempoDia = 0.5f; c.meses = new[] { Sprite("Primavera"), Sprite("Verao"), Sprite("Outono"), Sprite("Inverno") }; });
        var portal = gerente.Com<Portal>();
        gerente.Com<MasterLimpeza>();
        var eventosDia = gerente.Com<EventosDiaData>();
        var salvamento = gerente.Com<Salvamento>();
        var salvarSpookies = gerente.Com<SalvarSpookies>();
        var salvarTotens = gerente.Com<SalvarTotens>();
        Obj("SonsGerais", gerente.transform).Com<AudioSource>().gameObject.Com<SonsGerais>();
        Obj("SonsBolhas", gerente.transform).Com<AudioSource>().gameObject.Com<SonsBolhas>(s => s.bolhas.som = Clip("bolha"));
        Obj("SonsSpooky", gerente.transform).Com<AudioSource>().gameObject.Com<SonsSpooky>(s => s.spookys.som = Clip("spooky"));
        Obj("Ambiente", gerente.transform).Com<AudioSource>().gameObject.Com<SomRandom>(s => s.audios = new[] { Clip("vento"), Clip("passaros"), Clip("grilos") });
        var steam = new GameObject("Steam");
        steam.Com<SteamManager>();
        steam.Com<ScriptSteamTeste>();
        new GameObject("ES2Init").Com<ES2Init>();

        //Camera
        var alvo = new GameObject("AlvoCamera");
        var camera = new GameObject("Main Camera");
        // Placed 20 units behind the origin; ViewportToWorldPoint adds the depth along +z, so a
        // depth of 20 lands on the z = 0 plane.
        camera.transform.position = new Vector3(0, 0, -20);
        camera.Com<Camera>();
        var movimentacao = camera.Com<Movimentacao>(m =>
        {
            m.alvo = alvo.transform; m.velocidadeMovimento = 10;
            m.distancia1 = 10; m.distancia2 = 20; m.distancia3 = 30;
            m.rotacao1 = 10; m.rotacao2 = 20; m.rotacao3 = 30;
            m.nCam.altura = new float[] { -10, -5, 0, 5 };
        });
        camera.Com<DebbugerMouse>();
        construcoes.alvoCamera = alvo.transform;
        // The lava starts at y = -30, equal to the first of its four levels, which rise by 5 up to
        // -15.
        Obj("Lava", null, 0, -30).Com<NivelLava>(n => { n.niveis = new float[] { -30, -25, -20, -15 }; n.velocidade = 5; });

        //Prefabs de efeitos e plasma
        var textoGanho = Efeito("TextoGanho", 1);
        Texto("Texto", textoGanho.transform);
        var efeitoSaida = Efeito("Poeira", 0.5f);
        var plasmaVoando = Prefab("PlasmaVoando");
        plasmaVoando.Com<SpriteRenderer>(s => s.sprite = Sprite("plasma"));
        plasmaVoando.Com<Particulas>(p => p.particulaDisable = Efeito("Brilho", 0.5f));
        plasmaVoando.Com<MoverPara>(m => m.velocidade = 0.5f);
        // The plasma bubble gets a 0.5 cube collider and a Rigidbody; AddForce on that body moves
        // it by one 0.02 step of force divided by mass.
        var bolhaPlasma = Prefab("BolhaPlasma").Solido(0.5f);
        bolhaPlasma.Com<SpriteRenderer>(s => s.sprite = Sprite("bolhaPlasma"));
        bolhaPlasma.Com<Rigidbody>();
        // RecolherPlasma is given the flying-plasma prefab as movedor, so the bubble is tied to
        // the effect that carries plasma away.
        bolhaPlasma.Com<RecolherPlasma>(r => { r.movedor = plasmaVoando; r.limiteLocal = -1; });

        //Cliente (slime)
        var cliente = Corpo(Prefab("Slime").Solido(1, false, "Personagem"), "parado");
        cliente.Com<NavMeshAgent>(a => a.speed = 4);
        var escolhas = cliente.Com<IAEscolhas>(e => { e.dinheiro = 60; e.energiaTotal = 4; e.idLoja = 0; e.sujeira = 10; });
        var movimento = cliente.Com<MovimentoNav>(m => { m.olhoDir = Olho("OlhoDir", cliente.transform); m.olhoEsq = Olho("OlhoEsq", cliente.transform); });
        var bolha = Obj("Bolha", cliente.transform, 0, 1).Solido(0.5f, false, "LuzPlasma");
        bolha.Com<SpriteRenderer>(s => s.sprite = Sprite("bolha"));
        bolha.Com<EstourarPlasma>(e => { e.quantidade = 5; e.chances = 5; e.plasma = bolhaPlasma; });
        escolhas.sacolas = new[] { Imagem("Sacola", cliente.transform, 0.5f) };
        // The shopping bag is created but hidden by turning off its SpriteRenderer.
        escolhas.sacolas[0].enabled = false;
        var assustar = cliente.Com<AssustarFugir>();
        var aoClicar = cliente.Com<AoClicarFazer>();
        // A click first calls Oculpado and then AssustarPersonagem, in the order the listeners are
        // added.
        aoClicar.eventos.AddListener(movimento.Oculpado);
        aoClicar.eventos.AddListener(assustar.AssustarPersonagem);
        // The timer is set to 1 and its event calls Desoculpado on the same MovimentoNav that the
        // click listener used.
        cliente.Com<TimerFazerAlgo>(t => t.timer = 1).eventoTimer.AddListener(movimento.Desoculpado);

        //Loja: raiz, fila (filho 0) com os lugares e o caixa
        var fumaca = Efeito("Fumaca", 1);
        // With prefab true the shop becomes a prefab and x is ignored; otherwise it is a scene
        // object placed at x with no parent.
        GameObject Loja(string nome, bool prefab, float x)
        {
            var loja = prefab ? Prefab(nome) : Obj(nome, null, x);
            loja.Com<SpriteRenderer>(s => s.sprite = Sprite(nome));
            var fila = Obj("Fila", loja.transform).Com<Fila>(f => { f.preco = 10; f.atualizarFila = 1; });
            // Three queue places step 1.5 units left of the queue origin (x -1.5, -3, -4.5) on y =
            // -2.
            fila.locaisFila = new[] { Obj("Lugar0", fila.transform, -1.5f, -2).transform, Obj("Lugar1", fila.transform, -3, -2).transform, Obj("Lugar2", fila.transform, -4.5f, -2).transform };
            var caixa = Obj("Caixa", fila.transform, 0, -1);
            caixa.Com<CicloCompra>(c => { c.efeitoQuantia = textoGanho; c.plasma = bolhaPlasma; c.plasmaGanhar = 3; });
            // The checkout object is a child of the queue one unit down, and the queue keeps it as
            // localcompra.
            fila.localcompra = caixa.transform;
            loja.Com<InstanciarAlgo>(i => { i.starts = new[] { fumaca }; i.st = 1; });
            return loja;
        }
        var lojaSimples = Loja("Loja", true, 0);
        var curral = Prefab("Curral");
        curral.Com<SpriteRenderer>(s => s.sprite = Sprite("Curral"));
        var limpador = Corpo(Prefab("SlimeLimpador"), "iddle");
        limpador.Com<NavMeshAgent>(a => a.speed = 3);
        limpador.Com<MovimentoLimpador>(m =>
        {
            m.icone = Sprite("iconeLimpador");
            m.olhos = new[] { Olho("OlhoDir", limpador.transform), Olho("OlhoEsq", limpador.transform) };
            m.efeitoSugar = Imagem("Sugar", limpador.transform).gameObject;
        });
        Obj("Limpador", limpador.transform).Solido(1, false, "Limpador");
        curral.Com<CurralSlimes>(c =>
        {
            c.slots = new[] { Obj("Vaga0", curral.transform, -1, -1), Obj("Vaga1", curral.transform, 0, -1), Obj("Vaga2", curral.transform, 1, -1) };
            // The array starts with three empty entries, one per pen slot created on the line
            // above.
            c.slimeSlots = new MovimentoLimpador[3];
            c.slime = limpador;
        });
        var frutas = Prefab("BancaFrutas");
        frutas.Com<SpriteRenderer>(s => s.sprite = Sprite("BancaFrutas"));
        frutas.Com<FrontalComum>();
        frutas.Com<MandarMensagem>(m => m.textoMensagem = new[] { "Frutas frescas para os slimes.", "Fresh fruit for the slimes." });
        var cristais = Prefab("Cristais");
        cristais.Com<SpriteRenderer>(s => s.sprite = Sprite("Cristais"));
        cristais.Com<Cristais>();

        // Builds one catalogue entry; name takes the English text, NomeLoja and descricao hold the
        // Portuguese and English pair, and the icon name is "icone" followed by the English name.
        BaseLojas Dados(string pt, string en, int custo, int ganho, GameObject prefab, string descPt, string descEn)
        {
            var b = ScriptableObject.CreateInstance<BaseLojas>();
            b.name = en;
            b.NomeLoja = new[] { pt, en };
            b.descricao = new[] { descPt, descEn };
            b.custoLoja = custo;
            b.valorGanhar = ganho;
            b.prefab = prefab;
            b.iconeLoja = Sprite("icone" + en);
            return b;
        }
        // The six shops share the lojaSimples prefab and differ only in data: cost rises from 200
        // to 700 in steps of 100 and gain from 30 to 80 in steps of 10; the slime pen, last, uses
        // the curral prefab and gains 0.
        construcoes.ConstrucoesLojas = new[]
        {
            Dados("Sorveteria", "Ice cream shop", 200, 30, lojaSimples, "Sorvete de plasma.", "Plasma ice cream."),
            Dados("Doceria", "Candy shop", 300, 40, lojaSimples, "Doces gosmentos.", "Gooey sweets."),
            Dados("Padaria", "Bakery", 400, 50, lojaSimples, "Pao quentinho.", "Warm bread."),
            Dados("Livraria", "Bookshop", 500, 60, lojaSimples, "Livros para slimes.", "Books for slimes."),
            Dados("Brinquedos", "Toy shop", 600, 70, lojaSimples, "Brinquedos pulantes.", "Bouncy toys."),
            Dados("Roupas", "Clothes shop", 700, 80, lojaSimples, "Roupas da moda.", "Trendy clothes."),
            Dados("Curral de Slimes", "Slime pen", 300, 0, curral, "Slimes que limpam a loja.", "Slimes that clean the shops."),
        };
        // Index 6 is the Slime pen only because of its place in the array above, so reordering
        // that array moves this special icon.
        construcoes.ConstrucoesLojas[6].iconeEspecial = Sprite("iconeCurral");
        construcoes.construcoesFrente = new[]
        {
            Dados("Banca de Frutas", "Fruit stand", 100, 10, frutas, "Frutas frescas.", "Fresh fruit."),
            Dados("Cristais", "Crystals", 150, 20, cristais, "Cristais brilhantes.", "Shiny crystals."),
        };

        //Mundo: totens, saida, sujeira, ratos e cacador
        var saida = Obj("Saida", null, 22, -3).Solido(1, true);
        saida.Com<Saida>(s => s.efeitoSaida = efeitoSaida);
        portal.saida = saida;
        Obj("EstouradorPlasma", null, 18, -2).Solido(1, true).Com<EstouradorPlasma>();
        Obj("Turbo", null, -17, -1).Solido(1, true).Com<MultiVelocidade>(m => m.multiplicarPor = 2);
        var paiTotens = new GameObject("Totens");
        calendario.paiTotens = paiTotens.transform;
        // Builds a totem under the Totens parent at x -20 and height y, starting at the given
        // level, with the slime prefab as its character.
        Totens Totem(string nome, float y, int nivel)
        {
            var t = Obj(nome, paiTotens.transform, -20, y).Solido(2);
            var totem = t.Com<Totens>(x => { x.custoLevel = 10; x.totem.Level = nivel; x.totem.personagem = cliente; });
            totem.porta = Obj("Porta", t.transform).Com<Animator>();
            totem.levels = new SpriteRenderer[5];
            totem.eventoLevel = new UnityEvent[5];
            // Each of the five level markers starts dark grey (0.2, 0.2, 0.2), and each event
            // starts with no listeners instead of being null.
            for (int i = 0; i < 5; i++)
            {
                // Markers are spread half a unit apart from x -1 to x 1, two units above the
                // totem.
                totem.levels[i] = Imagem("Nivel" + (i + 1), t.transform, -1 + i * 0.5f, 2);
                totem.levels[i].color = new Color(0.2f, 0.2f, 0.2f);
                totem.eventoLevel[i] = new UnityEvent();
            }
            t.Com<FocarCamera>(f => f.fixar = true);
            return totem;
        }
        var totem0 = Totem("Totem0", 0, 1);
        var totem1 = Totem("Totem1", 6, 0);
        salvarTotens.totem = new[] { totem0, totem1 };
        // Only the first totem's door is listed as a portal location.
        portal.locais = new[] { totem0.porta.transform };
        var rato = Corpo(Prefab("Rato").Solido(1, false, "Personagem"), "parado");
        rato.Com<NavMeshAgent>(a => a.speed = 3);
        rato.Com<MovimentoNav>();
        rato.Com<IaLadroes>();
        rato.Com<Destruir>();
        var sujeira = Obj("Sujeira", null, -14, -1).Solido(2, true);
        var particula = Imagem("Particulas", sujeira.transform).gameObject;
        Obj("Ponto1", sujeira.transform, -1, -1);
        Obj("Ponto2", sujeira.transform, 1, -1);
        var fades = new FadeInOutChamando[3];
        // Three fading dirt images share the dirt area, handed to LocalSujeira as sujeira1 to
        // sujeira3.
        for (int i = 0; i < 3; i++) fades[i] = Imagem("Sujeira" + (i + 1), sujeira.transform).gameObject.Com<FadeInOutChamando>();
        sujeira.Com<LocalSujeira>(l => { l.sujeira1 = fades[0]; l.sujeira2 = fades[1]; l.sujeira3 = fades[2]; l.particula = particula; });
        sujeira.Com<ChamarRatos>(c => { c.rato = rato; c.localInstancia = Obj("TocaRatos", null, -14, -6).transform; });
        var cacador = Corpo(Prefab("Cacador"), "parado");
        cacador.Com<NavMeshAgent>(a => a.speed = 1);
        // The mouth image is a child of the hunter itself, not of the Complementos object, and
        // Complementos copies its lado flag into that image's flipX every frame.
        var boca = Obj("Complementos", cacador.transform).Com<Complementos>(c => c.clone = Imagem("Boca", cacador.transform).gameObject);
        cacador.Com<MovimentoNav>(m => m.boca = boca);
        cacador.Com<GuardarReferencias>(g => g.objetos.Add(boca.gameObject));
        Obj("TocaCacador", null, 4, -7).Com<TocaCacador>(t => { t.cacador = cacador; t.bocaAberta = Sprite("bocaAberta"); t.bocaFechada = Sprite("bocaFechada"); });

        //Loja que ja esta de pe no inicio
        var lojaInicial = Loja("LojaInicial", false, -6);
        // The shop already standing at x -6 is a scene object, not a prefab copy, and gets a
        // LojaComum with Id 0 and a gain of 30.
        lojaInicial.Com<LojaComum>(l => { l.Id = 0; l.ValorGanhar = 30; });
        Corpo(Obj("Caixeiro", lojaInicial.transform, 1, 0), "iddle").Com<IATrabalhador>(t => t.caixa = true);

        //Andares com os slots e o lugar da frente
        Andar MontarAndar(int numero)
        {
            // Each floor root is 10 units above the previous one, so floor 1 sits at y = 10.
            var piso = new GameObject("Andar" + numero);
            piso.transform.position = new Vector3(0, numero * 10, 0);
            var andar = Obj("Andar", piso.transform).Com<Andar>(a => a.NumAndar = numero);
            andar.slots = new Slot[3];
            for (int i = 0; i < 3; i++)
            {
                // The three slots are 6 units apart (x 0, 6, 12) with solid 3 x 3 x 2 colliders.
                var s = Obj("Slot" + i, andar.transform, i * 6).Solido(3);
                s.Com<Animator>();
                var menu = Obj("Menu", s.transform, 0, 2, 0, true);
                foreach (var nome in new[] { "Voltar", "Relatorio", "Construcao", "Destruir", "Settings" }) Botao(nome, menu.transform);
                Botao("Especial", menu.transform).gameObject.Com<Image>();
                // The setter runs inside iteration i, so andar.slots[i] already holds this slot
                // when the Capa line below reads its placaClosed.
                andar.slots[i] = s.Com<Slot>(x => { x.habilitado = true; x.id = 999; x.placaEmpty = Imagem("PlacaVazia", s.transform).gameObject; x.placaClosed = Imagem("PlacaFechada", s.transform).gameObject; });
                Imagem("Capa", s.transform).gameObject.Com<CapaSlot>(c => c.encapando = andar.slots[i].placaClosed);
            }
            andar.frenteAndar = Obj("Frente", piso.transform, 3, -4, -3);
            var local = andar.frenteAndar.Solido(2).Com<LocalConstrucao>(l => { l.id = 999; l.vazio = true; });
            var menuFrente = Obj("Menu", local.transform, 0, 2, 0, true);
            foreach (var nome in new[] { "Voltar", "Relatorio", "Construcao", "Destruir" }) Botao(nome, menuFrente.transform);
            // The front building spot's menu starts hidden; unlike the slot menus it has no
            // Settings or Especial button.
            menuFrente.SetActive(false);
            andar.slotsFrente = new[] { local };
            return andar;
        }
        salvamento.andar = new[] { MontarAndar(0), MontarAndar(1) };

        //Interface
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        // Both counters start as the text "0" and are kept by FinancasePlasma, which receives
        // starting money 500 and plasma 20.
        financas.textoDinheiro = Texto("Dinheiro", canvas.transform, "0");
        financas.textoPlasma = Texto("Plasma", canvas.transform, "0");
        Texto("Versao", canvas.transform).gameObject.Com<VersaoJogo>();
        Texto("Titulo", canvas.transform).gameObject.Com<IdiomaTexto>(i => i.textos = new[] { "10 dias de Red Rock", "10 days of Red Rock" });
        var popUp = Ui("PopUpDinheiro", canvas.transform);
        Texto("Texto", popUp.transform);
        popUp.Com<Animator>();
        popUp.Com<PopUpDinheiro>(p => { p.positiva = Color.green; p.negativa = Color.red; });
        var mensagem = Ui("Mensagem", canvas.transform);
        var caixaMensagem = Ui("Caixa", mensagem.transform);
        var textoMensagem = Texto("Texto", caixaMensagem.transform);
        Botao("Fechar", caixaMensagem.transform, () => caixaMensagem.SetActive(false));
        caixaMensagem.Com<DisabDestruir>(d => d.tempo = 5);
        caixaMensagem.SetActive(false);
        mensagem.Com<MandarMensagem>(m => { m.caixa = caixaMensagem; m.texto = textoMensagem; });

        var sistemaPause = Ui("SistemaPause", canvas.transform).Com<SistemaPause>();
        // Clicking starts the day cycle on the calendar; the same button carries TocarSonsGerais
        // with a click clip and two random clips.
        var tocarSons = Botao("IniciarDia", canvas.transform, calendario.IniciarCiclo).gameObject.Com<TocarSonsGerais>(t =>
        {
            t.clipeIndependente = Clip("clique");
            t.randoms = new[] { Clip("sino"), Clip("apito") };
        });
        // Every five-second timer event plays one of the start button's random sounds.
        Ui("Timer", canvas.transform).Com<TimerFazerAlgo>(t => { t.timer = 5; t.eventoTimer.AddListener(tocarSons.Randoms); });
        // Starting a new game calls, in order, the initial gift, Valendo on the buildings and then
        // allows pausing; Carregar does the same with loading in place of the gift.
        Botao("NovoJogo", canvas.transform, financas.PresenteInicial, construcoes.Valendo, () => sistemaPause.Pode(true));
        salvamento.load = Botao("Carregar", canvas.transform, salvamento.CarregarGeral, construcoes.Valendo, () => sistemaPause.Pode(true)).gameObject;
        Botao("Salvar", canvas.transform, salvamento.SalvarGeral);

        var relogio = Ui("Relogio", canvas.transform);
        calendario.ponteiro = Ui("Ponteiro", relogio.transform);
        calendario.mostradorMes = Ui("Mes", relogio.transform).Com<Image>();
        calendario.mostradorDia = Texto("Dia", relogio.transform, "1");
        var relatorio = Ui("Relatorio", canvas.transform);
        calendario.relatorio = relatorio;
        relatorio.Com<Relatorio>(r => { r.dinheiro = Texto("Dinheiro", relatorio.transform); r.plasma = Texto("Plasma", relatorio.transform); });
        var fecharRelatorio = relatorio.Com<ChamarMetodo>();
        fecharRelatorio.eventos.AddListener(() => relatorio.SetActive(false));
        Botao("Fechar", relatorio.transform, fecharRelatorio.Chamar);
        // The report starts hidden and is closed through ChamarMetodo, whose event deactivates it;
        // ComponenteLigaDesl links it to the dark background.
        relatorio.SetActive(false);
        var fundo = Ui("FundoEscuro", canvas.transform);
        canvas.Com<ComponenteLigaDesl>(c => { c.objetoPai = relatorio; c.objeto = fundo; });

        var estacoes = Ui("Estacoes", canvas.transform);
        estacoes.Com<BaseMeses>(b =>
        {
            b.localDia = Ui("Marcador", estacoes.transform).transform;
            b.dias = new Transform[28];
            // Twenty-eight day markers are laid out 10 units apart, from x 0 to x 270.
            for (int i = 0; i < 28; i++) b.dias[i] = Ui("Dia" + (i + 1), estacoes.transform, i * 10).transform;
            b.spring = Sprite("spring"); b.summer = Sprite("summer"); b.autum = Sprite("autum"); b.winter = Sprite("winter");
            b.imagemMes = Ui("Estacao", estacoes.transform).Com<Image>();
            b.textoAno = Texto("Ano", estacoes.transform);
            b.textoAno.gameObject.Com<IdiomaTexto>(i => { i.textos = new[] { "Ano", "Year" }; i.enabled = false; });
        });
        // A single dated event: on day 2 of month 1 it calls AbrirConstrucao(1), one day after the
        // calendar's start date.
        var evento = new EventoData { dia = 2, mes = 1, evento = new UnityEvent() };
        evento.evento.AddListener(() => construcoes.AbrirConstrucao(1));
        eventosDia.eventos = new[] { evento };

        //Menu de construcao
        var uiConstrucao = Ui("UIConstrucao", canvas.transform);
        construcoes.uiConstrucao = uiConstrucao;
        // The catalogue panel has three positions, 400 units apart, stepped by the Left and Right
        // buttons through MudarPos.
        var painel = Ui("Painel", uiConstrucao.transform).Com<UIPainelConstrucoes>(p => p.pos = new float[] { 0, -400, -800 });
        var conteudo = Ui("Conteudo", painel.transform);
        var specs = Ui("Specs", uiConstrucao.transform);
        var icone = Player.MakePrefab(new GameObject("Icone", typeof(RectTransform)));
        icone.Com<Image>();
        icone.Com<Button>();
        Ui("Consegue", icone.transform);
        Ui("NaoConsegue", icone.transform);
        icone.Com<BottonCompra>(b => b.precoIcone = Texto("Preco", icone.transform));
        uiConstrucao.Com<CriadorIcones>(c =>
        {
            c.sr = painel.gameObject.Com<ScrollRect>(); c.content = conteudo; c.icones = icone; c.specs = specs;
            c.preco = Texto("Preco", specs.transform); c.titulo = Texto("Titulo", specs.transform); c.descricao = Texto("Descricao", specs.transform);
            c.construir = Botao("Construir", specs.transform);
        });
        specs.SetActive(false);
        Botao("Fechar", uiConstrucao.transform, construcoes.SairConstrucao);
        Botao("Esquerda", uiConstrucao.transform, () => painel.MudarPos(-1));
        Botao("Direita", uiConstrucao.transform, () => painel.MudarPos(1));
        // Opening the construction menu turns camera zoom off and closing it turns zoom back on;
        // the listeners are registered before the menu is deactivated.
        uiConstrucao.Com<AoLigarDesligar>(a => { a.enable.AddListener(movimentacao.DesativarZoom); a.disable.AddListener(movimentacao.AtivarZoom); });
        uiConstrucao.SetActive(false);

        //Menu do curral
        var menuCurral = Ui("MenuCurral", canvas.transform);
        var curralMenu = menuCurral.Com<MenuCurral>(m => { m.slotsMenu = new Button[3]; m.icones = new Image[3]; });
        for (int i = 0; i < 3; i++)
        {
            // n copies the loop variable so each lambda keeps its own index; capturing i directly
            // would leave all buttons with the value 3 after the loop ends.
            int n = i;
            curralMenu.slotsMenu[i] = Botao("Vaga" + i, menuCurral.transform, () => curralMenu.NascerSlimeSlot(n));
            curralMenu.icones[i] = Ui("Icone" + i, curralMenu.slotsMenu[i].transform).Com<Image>();
            Botao("Remover" + i, menuCurral.transform, () => curralMenu.RemoverSlime(n));
        }
        Botao("Fechar", menuCurral.transform, () => menuCurral.SetActive(false));
        menuCurral.SetActive(false);

        //Spookies que enchem os totens de plasma
        foreach (var totem in new[] { totem0, totem1 })
        {
            // "Totem0".Substring(5) is "0", giving Spooky0 and Spooky1; each sits 3 units above
            // its totem, at y 3 and y 9 with the Totens parent at the origin.
            var spooky = Ui("Spooky" + totem.name.Substring(5), canvas.transform, -20, totem.transform.position.y + 3);
            var slider = Ui("Slider", spooky.transform).Com<Slider>();
            var fill = spooky.Com<PlasmaFill>(p => { p.slider = slider; p.plasma = plasmaVoando; p.totem = totem; p.baseAnima = Ui("Base", spooky.transform).Com<Animator>().gameObject; });
            // When the fill completes, the totem levels up first and the fill renews afterwards,
            // following the order the listeners are added.
            fill.eventoCompleto.AddListener(totem.LevelUpTotem);
            fill.eventoCompleto.AddListener(fill.Renovar);
            spooky.Com<Particulas>(p => p.particulaMetodo = Efeito("Estrelas", 0.5f));
            spooky.Com<Button>().onClick.AddListener(fill.Ativar);
            salvarSpookies.spookies.Add(spooky.Com<Spookies>(s => s.slider = slider));
        }

        //Pausa e som
        var pausa = Ui("Pausa", canvas.transform);
        pausa.Com<Pause>();
        Botao("Reiniciar", pausa.transform, sistemaPause.Reset);
        Botao("Sair", pausa.transform, sistemaPause.Quit);
        var painelSom = Ui("PainelSom", pausa.transform);
        // Each volume slider ranges from -80 to 20 and starts at 0; setting minValue first clamps
        // the current 0 against -80 and the default maximum of 1, which leaves it unchanged.
        Slider Volume(string nome) => Ui(nome, painelSom.transform).Com<Slider>(s => { s.minValue = -80; s.maxValue = 20; s.value = 0; });
        painelSom.Com<ControlesSom>(c =>
        {
            c.master = Volume("Master"); c.sfx = Volume("Sfx"); c.music = Volume("Musica");
            c.mixerMaster = new AudioMixer { name = "Master" }; c.mixerSfx = new AudioMixer { name = "Sfx" };
        });
        // The Sound button toggles the sound panel by inverting its own active flag.
        Botao("Som", pausa.transform, () => painelSom.SetActive(!painelSom.activeSelf));
        painelSom.SetActive(false);
        // Pause and its sound panel both start hidden; SistemaPause shows pausa and lists the
        // clock among the objects it hides.
        pausa.SetActive(false);
        sistemaPause.ligar = pausa;
        sistemaPause.desligar = new[] { relogio };

        //Enfeites
        Obj("Nuvem", null, 0, 12).Com<Oscillator>(o => o.m_Period = 2);
        Obj("Morcego", null, 8, 12).Com<BaterAsas>(b => { b.m_Period = 0.5f; b.m_Amplitude = 20; });
        Obj("Lustre", null, 4, 8).Com<Pendulo>(p => { p.amplitudeMin = 2; p.amplitudeMax = 4; p.period = 2; p.direction = Vector3.forward; });
        Obj("Ventilador", null, 12, 8).Com<Rodar>(r => r.velocidadeRotacao = new Vector3(0, 0, 5));
        Obj("Olho", null, 960, 540).Com<OlharPMouse>();
        Imagem("Aviso", null, 0, 5).gameObject.Com<FadeInOut>(f => f.timer = 2);
        var trapaca = new GameObject("Trapaca");
        trapaca.Com<GranaPlasma>();
        // The object with GranaPlasma is created inactive.
        trapaca.SetActive(false);
    }
}
