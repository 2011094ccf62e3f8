using System;
using System.Collections.Generic;
using System.Globalization;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part. It starts at MenuIncial (or the scene named on the command
/// line), reads one command a line (KEY [N], wait SECONDS, click METHOD) and after each prints
/// what changed on screen.
/// </summary>
public static class Programa
{
    static Dictionary<string, string> visto;
    static int cargas;
    static bool semQuadro;

    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Cenas.Registrar();
        string inicio = args.Length > 0 ? args[0] : "MenuIncial";
        if (Cenas.Entrada.TryGetValue(inicio, out float x))
        {
            Player.POSICAO = x;
        }
        Engine.Load(inicio);
        Quadros(1);
        Mostrar();
        string linha;
        while (!Engine.QuitRequested && (linha = Console.ReadLine()) != null)
        {
            if (linha.Trim().Length > 0)
            {
                Executar(linha.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
                Mostrar();
            }
        }
        if (Engine.QuitRequested)
        {
            Console.WriteLine("the game quit");
        }
    }

    /// <summary>Runs one command.</summary>
    static void Executar(string[] palavras)
    {
        if (palavras[0] == "wait" && palavras.Length == 2 && float.TryParse(palavras[1], out float segundos))
        {
            Quadros((int)Math.Round(segundos * 60));
            return;
        }
        if (palavras[0] == "click" && palavras.Length == 2)
        {
            if (Engine.Click(palavras[1]) == 0)
            {
                Console.WriteLine("nothing on screen answers " + palavras[1]);
            }
            Quadros(1);
            return;
        }
        var teclas = new List<KeyCode>();
        foreach (var nomeTecla in palavras[0].Split('+'))
        {
            if (!Enum.TryParse(nomeTecla, true, out KeyCode tecla))
            {
                Console.WriteLine("not understood: " + string.Join(' ', palavras));
                return;
            }
            teclas.Add(tecla);
        }
        int vezes = palavras.Length > 1 && int.TryParse(palavras[1], out int n) ? n : 1;
        Quadros(vezes, teclas);
        Quadros(1);
    }

    /// <summary>Runs frames with those keys held, naming each scene loaded on the way.</summary>
    static void Quadros(int vezes, List<KeyCode> teclas = null)
    {
        for (int i = 0; i < vezes && !Engine.QuitRequested; i++)
        {
            int cargasAntes = Engine.Loads;
            Engine.Frame(teclas ?? new List<KeyCode>());
            semQuadro = Engine.Loads != cargasAntes;
            Mostrar(soCena: true);
        }
    }

    /// <summary>
    /// Prints what changed on screen since the last look: texts, objects shown, hidden or moved,
    /// sprites turned, animations switched. A new scene's first look is taken after its first frame.
    /// </summary>
    static void Mostrar(bool soCena = false)
    {
        if (cargas != Engine.Loads)
        {
            cargas = Engine.Loads;
            visto = null;
            Console.WriteLine("scene " + Engine.Scene);
        }
        if (soCena)
        {
            return;
        }
        bool nova = visto == null;
        while (nova && semQuadro && !Engine.QuitRequested)
        {
            Quadros(1);
        }
        var agora = new Dictionary<string, string>();
        foreach (var (chave, linha, naPrimeira) in Tela())
        {
            agora[chave] = linha;
            if (nova ? naPrimeira : !visto.TryGetValue(chave, out var antes) || antes != linha)
            {
                Console.WriteLine(linha);
            }
        }
        visto = agora;
    }

    /// <summary>Each thing on screen: its key, the line that tells it, and whether a scene's first look prints it.</summary>
    static IEnumerable<(string, string, bool)> Tela()
    {
        foreach (var objeto in Engine.Objects)
        {
            var nome = objeto.name;
            if (objeto.parent == null)
            {
                yield return (nome, (objeto.activeInHierarchy ? "shown " : "hidden ") + nome, false);
            }
            var p = objeto.transform.position;
            yield return (nome + " at", $"{nome} at ({Numero(p.x)}, {Numero(p.y)}, {Numero(p.z)})", objeto.GetComponent<Player>() != null);
            var render = objeto.GetComponent<SpriteRenderer>();
            if (render != null)
            {
                yield return (nome + ".flipX", $"{nome}.flipX = {(render.flipX ? "true" : "false")}", false);
            }
            foreach (var (inteiro, valor) in objeto.GetComponent<Animator>()?.Integers ?? new Dictionary<string, int>())
            {
                yield return (nome + "." + inteiro, $"{nome}.{inteiro} = {valor}", false);
            }
            if (!objeto.activeInHierarchy)
            {
                continue;
            }
            var texto = objeto.GetComponent<Text>();
            if (texto != null)
            {
                yield return (nome + ".text", $"{nome}.text = \"{texto.text}\"", texto.text.Trim().Length > 0);
            }
            if (render?.sprite != null)
            {
                yield return (nome + ".sprite", $"{nome}.sprite = {render.sprite.name}", true);
            }
        }
    }

    static string Numero(float valor)
    {
        var texto = valor.ToString("0.0");
        return texto == "-0.0" ? "0.0" : texto;
    }
}
