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
    static Dictionary<string, string> visto = new Dictionary<string, string>();
    static string cena;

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
            Engine.Frame(teclas ?? new List<KeyCode>());
            Mostrar(soCena: true);
        }
    }

    /// <summary>Prints what changed on screen since the last look: texts, objects shown or hidden, the player's x.</summary>
    static void Mostrar(bool soCena = false)
    {
        if (cena != Engine.Scene)
        {
            cena = Engine.Scene;
            visto = new Dictionary<string, string>();
            Console.WriteLine("scene " + cena);
        }
        if (soCena)
        {
            return;
        }
        bool nova = visto.Count == 0;
        var agora = Tela();
        foreach (var (chave, valor) in agora)
        {
            if (visto.TryGetValue(chave, out var antes) && antes == valor)
            {
                continue;
            }
            if (chave.EndsWith(".text"))
            {
                if (!nova || valor.Trim().Length > 0)
                {
                    Console.WriteLine($"{chave} = \"{valor}\"");
                }
            }
            else if (chave.EndsWith(".sprite") || chave == "player x")
            {
                Console.WriteLine($"{chave} = {valor}");
            }
            else if (!nova)
            {
                Console.WriteLine((valor == "shown" ? "shown " : "hidden ") + chave);
            }
        }
        visto = agora;
    }

    static Dictionary<string, string> Tela()
    {
        var tela = new Dictionary<string, string>();
        foreach (var objeto in Engine.Objects)
        {
            if (objeto.parent == null)
            {
                tela[objeto.name] = objeto.activeInHierarchy ? "shown" : "hidden";
            }
            if (!objeto.activeInHierarchy)
            {
                continue;
            }
            var texto = objeto.GetComponent<Text>();
            if (texto != null)
            {
                tela[objeto.name + ".text"] = texto.text;
            }
            var sprite = objeto.GetComponent<SpriteRenderer>()?.sprite;
            if (sprite != null)
            {
                tela[objeto.name + ".sprite"] = sprite.name;
            }
        }
        var player = UnityEngine.Object.FindObjectOfType<Player>();
        if (player != null)
        {
            tela["player x"] = player.transform.position.x.ToString("0.0");
        }
        return tela;
    }
}
