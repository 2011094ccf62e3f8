using System;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the menu's new game (ComecaJogo), then loads its scene with the example's
/// builders and plays it with keys and clicks.
/// </summary>
public abstract class Partida
{
    static Partida()
    {
        Cenas.Registrar();
        Console.SetError(TextWriter.Null);
    }

    protected Partida()
    {
        Engine.Load("MenuIncial");
        Quadros(1);
        Clicar("ComecaJogo");
    }

    protected static void Comecar(string cena, float x = 0)
    {
        Player.POSICAO = x;
        Engine.Load(cena);
        Quadros(1);
    }

    protected static void Quadros(int vezes, params KeyCode[] teclas)
    {
        for (int i = 0; i < vezes; i++)
        {
            Engine.Frame(teclas);
        }
    }

    /// <summary>Holds the keys for that many frames, then lets them go for one frame.</summary>
    protected static void Aperta(string teclas, int vezes = 1)
    {
        foreach (var tecla in teclas.Split(' '))
        {
            Quadros(vezes, Enum.Parse<KeyCode>(tecla));
            Quadros(1);
        }
    }

    protected static void Espera(float segundos) => Quadros((int)Math.Round(segundos * 60));

    protected static void Clicar(string metodo)
    {
        Assert.NotEqual(0, Engine.Click(metodo));
        Quadros(1);
    }

    protected static GameObject Objeto(string nome) => Engine.Objects.First(o => o.name == nome);

    protected static string Texto(string nome) => Objeto(nome).GetComponent<Text>().text;

    protected static bool Visivel(string nome) => Objeto(nome).activeInHierarchy;

    protected static T Achar<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static float X => Achar<Player>().transform.position.x;

    /// <summary>Presses E through a talk: one press to show each line whole, one to go on.</summary>
    protected static void Conversa(int apertos) => Aperta(string.Join(' ', Enumerable.Repeat("E", apertos)));

    protected static void FalaComProfessor()
    {
        Comecar("SalaAula1", -65);
        Conversa(11);
    }

    protected static void FalaComBruno()
    {
        Comecar("Andar1", -60);
        Conversa(18);
        Espera(2);
    }

    /// <summary>Shelves the books in list order, or with the first two swapped.</summary>
    protected static void OrdenaLivros(bool trocaOsDois = false)
    {
        var livros = Achar<OrganizaLivro>().livros;
        var ordem = trocaOsDois ? new[] { 1, 0, 2, 3, 4 } : new[] { 0, 1, 2, 3, 4 };
        int mao = -4;
        foreach (var livro in ordem.Select(i => (int)livros[i].transform.position.x))
        {
            for (int passo = 0; passo < ((livro - mao) / 2 + 5) % 5; passo++)
            {
                Aperta("D");
            }
            mao = livro;
            Aperta("E");
        }
    }

    protected static void RespondeAProva() => Aperta("S S E E E E E S S S E");

    protected static void Digita1968() => Aperta("D S A S A A A A S A A");
}
