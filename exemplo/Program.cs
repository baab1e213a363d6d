/*
 * Drives the game from text commands, one per line on standard input. Main may set Cena.idioma
 * from the first argument, and Iniciar loads the scene and runs six frames. Each line then goes
 * through Executar to Comando. Comando changes Player's shared input state (keys, pointer object,
 * mouse button, scroll wheel) and runs Player.Frame calls, or prints objects. Achar resolves the
 * object paths that apontar, clicar and mostrar take.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

//O papel do player da Unity: carrega a cena 0, roda os quadros e entrega a entrada do jogador, lida da entrada padrao
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            // The argument must be an integer; anything else makes int.Parse throw before the
            // scene is loaded.
            Cena.idioma = int.Parse(args[0]);
        }
        Iniciar();
        string linha;
        while (!Player.quit && (linha = Console.ReadLine()) != null)
        {
            Executar(linha);
        }
    }

    public static void Executar(string linha)
    {
        try
        {
            // Runs of spaces count as one separator, so "  clicar   Canvas " gives ["clicar",
            // "Canvas"]; a blank line gives an empty array, which Comando ignores.
            Comando(linha.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        catch (Exception e)
        {
            //Como a Unity: a excecao de um evento vai para o log e o jogo segue
            Console.WriteLine(e);
        }
        // Checked even when the command threw, so a scene requested before the exception still
        // gets its frames.
        if (Player.sceneRequested)
        {
            //A cena pedida chega no proximo quadro e roda seus primeiros 0,1 s
            Quadros(7);
        }
    }

    //Como o player da Unity: a cena roda Awake, Start e seus primeiros 0,1 s (6 quadros) antes que um clique a alcance
    public static void Iniciar()
    {
        Cena.Carregar();
        Quadros(6);
    }

    static void Quadros(int n)
    {
        for (int i = 0; i < n && !Player.quit; i++)
        {
            Player.Frame();
        }
    }

    //Um caminho como o GameObject.Find aceita; "#N" escolhe o filho de indice N
    public static GameObject Achar(string caminho)
    {
        // Example: "Canvas/Painel/#2" finds the root Canvas, then its child named Painel, then
        // Painel's child at index 2 (the third); "#x" or an index past the last child gives null
        // and ends the walk.
        var partes = caminho.Split('/');
        var objeto = GameObject.Find(partes[0]);
        for (int i = 1; i < partes.Length && objeto != null; i++)
        {
            var filho = !partes[i].StartsWith("#") ? objeto.transform.Find(partes[i])
                : int.TryParse(partes[i].Substring(1), out int n) && n < objeto.transform.childCount ? objeto.transform.GetChild(n) : null;
            objeto = filho != null ? filho.gameObject : null;
        }
        // An object that exists but is inactive in the hierarchy also gives null, so commands
        // report it as not found.
        return objeto != null && objeto.activeInHierarchy ? objeto : null;
    }

    static void Comando(string[] p)
    {
        if (p.Length == 0)
        {
            return;
        }
        // Reads word i as an integer, or gives padrao when it is missing: "quadros" runs 1 frame,
        // "quadros 5" runs 5; a non-number throws and Executar catches it.
        int N(int i, int padrao) => p.Length > i ? int.Parse(p[i]) : padrao;
        GameObject objeto = null;
        var caminho = string.Join(" ", p.Skip(1));
        // Only apontar, clicar and mostrar with a path need an object; a bare mostrar leaves
        // objeto null and lists the whole scene.
        if ((p[0] == "apontar" || p[0] == "clicar" || (p[0] == "mostrar" && p.Length > 1)) && (objeto = Achar(caminho)) == null)
        {
            Console.WriteLine("objeto nao encontrado: " + caminho);
            return;
        }
        switch (p[0])
        {
            case "quadros":
                Quadros(N(1, 1));
                break;
            case "tecla":
                if (p.Length < 2 || !Enum.TryParse(p[1], out KeyCode tecla))
                {
                    Console.WriteLine("tecla desconhecida: " + (p.Length > 1 ? p[1] : ""));
                    return;
                }
                // The key stays held for N(2, 1) frames, then is removed from keysHeld only;
                // keysDown is not touched here.
                Player.keysHeld.Add(tecla);
                Player.keysDown.Add(tecla);
                Quadros(N(2, 1));
                Player.keysHeld.Remove(tecla);
                break;
            case "mouse":
                // Both coordinates are required, and a missing one throws; InvariantCulture makes
                // "1.5" parse with a decimal point on any locale. Clearing pointerOver means
                // raycasts hit nothing until the next apontar or clicar.
                Input.mousePosition = new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0);
                Player.pointerOver = null;
                break;
            case "apontar":
                Player.pointerOver = objeto;
                break;
            case "clicar":
                Player.pointerOver = objeto;
                // A Button's onClick runs at once with no frame; any other object gets
                // mouseButtonDown and one frame, so scripts polling Input.GetMouseButtonDown see
                // the click.
                if (objeto.GetComponent<Button>() != null)
                {
                    objeto.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    Player.mouseButtonDown = true;
                    Quadros(1);
                }
                break;
            case "rodinha":
                // Input.GetAxis("Mouse ScrollWheel") returns a tenth of this, so "rodinha -2"
                // reads as -0.2; the value is not reset here.
                Player.scrollWheel = N(1, 1);
                Quadros(1);
                break;
            case "mostrar":
                foreach (var g in Player.SceneObjects().Where(g => g.activeInHierarchy && (objeto == null || Dentro(g.transform, objeto.transform))))
                {
                    Console.WriteLine(Mostrar(g));
                }
                break;
            default:
                Console.WriteLine("comando desconhecido: " + p[0]);
                break;
        }
    }

    static bool Dentro(Transform t, Transform raiz) => t == raiz || (t.parent != null && Dentro(t.parent, raiz));

    /// <summary>
    /// Builds "Raiz/Filho/Neto" from the names up the parent chain, the same form Achar accepts.
    /// </summary>
    static string Caminho(Transform t) => t.parent == null ? t.gameObject.name : Caminho(t.parent) + "/" + t.gameObject.name;

    //O caminho, a posicao e o que o objeto mostra
    static string Mostrar(GameObject g)
    {
        var linha = Caminho(g.transform) + " " + g.transform.position;
        var texto = g.GetComponent<Text>();
        if (texto != null) linha += " texto=\"" + texto.text + "\"" + (texto.color != Color.white ? " cor=" + texto.color : "");
        var slider = g.GetComponent<Slider>();
        if (slider != null) linha += " slider=" + slider.value + "/" + slider.maxValue;
        var sr = g.GetComponent<SpriteRenderer>();
        if (sr != null && sr.enabled && sr.sprite != null) linha += " sprite=" + sr.sprite.name + (sr.color != Color.white ? " cor=" + sr.color : "");
        var imagem = g.GetComponent<Image>();
        if (imagem != null && imagem.enabled && imagem.sprite != null) linha += " imagem=" + imagem.sprite.name;
        var animator = g.GetComponent<Animator>();
        if (animator != null && animator.state != "") linha += " animacao=" + animator.state;
        var som = g.GetComponent<AudioSource>();
        if (som != null && som.lastPlayed != null) linha += " som=" + som.lastPlayed.name;
        if (g.transform.rotation.z != 0) linha += " rotacao=" + g.transform.rotation;
        return linha;
    }
}
