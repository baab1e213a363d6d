using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Monta a cena 0 como o exemplo monta, com o arquivo de salvamento numa pasta temporaria, e joga como o jogador
public abstract class Jogo
{
    /// <summary>
    /// Captures console output for tests that check what was logged.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();

    protected Jogo(int idioma = 0)
    {
        // Each test gets its own save folder, so a save from another test never shows as loadable.
        ES3.folder = Path.Combine(Path.GetTempPath(), "diasdeloja-" + Guid.NewGuid());
        // A fixed seed keeps spawns and prices repeatable.
        UnityEngine.Random.InitState(7);
        // Static state survives between tests, and the assembly disables parallel runs because
        // tests share these singletons.
        Time.timeScale = 1;
        Player.keysHeld.Clear();
        Player.pointerOver = null;
        Player.quit = false;
        Input.mousePosition = new Vector3(960, 540, 0);
        Console.SetOut(log);
        Cena.idioma = idioma;
        Program.Iniciar();
    }

    protected static void Jogar(params string[] comandos)
    {
        foreach (var c in comandos)
        {
            Program.Executar(c);
        }
    }

    protected static GameObject Achar(string caminho) => Program.Achar(caminho);

    protected static T Achar<T>(string caminho) => Program.Achar(caminho).GetComponent<T>();

    //Roda quadros ate a condicao valer, no maximo n
    protected static bool Esperar(Func<bool> condicao, int n = 5000)
    {
        for (int i = 0; i < n; i++)
        {
            if (condicao())
            {
                return true;
            }
            Player.Frame();
        }
        // This checks once more after the last frame, so a condition met on frame n still counts.
        return condicao();
    }
}
