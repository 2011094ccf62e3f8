/*
 * Item tests for shelving books, answering the exam, opening the lock and stealing the principal's
 * painting. Each of the three minigames, on success, shows a message, sets its static flag, puts
 * Player.animator at 1 and returns to a room after a delay. Wrong books and a wrong code keep the
 * minigame scene and leave the flags unset. The principal catches a standing player but not a
 * crouching one.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class TarefaTestes : Partida
{
    [Fact]
    public void LivrosNaOrdemCertaTerminamATarefa()
    {
        Comecar("OrganizaLivro");
        OrdenaLivros();
        Assert.Equal("Terminamos por aqui...", Texto("Mensagem"));
        Espera(3.1f);
        Assert.Equal("Biblioteca", Engine.Scene);
        Assert.True(OrganizaLivro.tasks);
        // Porta.maisdeum is also 1 after the first item, and the player returns at -84.1.
        Assert.Equal((1, 1), (Player.animator, Porta.maisdeum));
        Assert.Equal(-84.1f, X, 1);
        Assert.False(Visivel("Livros no chao"));
    }

    [Fact]
    public void LivrosForaDeOrdemVoltamAoChaoSemContar()
    {
        Comecar("OrganizaLivro");
        OrdenaLivros(trocaOsDois: true);
        Assert.Equal("Isso não está certo", Texto("Mensagem"));
        Assert.True(Visivel("Errado"));
        // A wrong order drops every book back to y = -3, and 4 s later the scene is still the
        // minigame.
        Assert.All(Achar<OrganizaLivro>().livros, livro => Assert.Equal(-3f, livro.transform.position.y));
        Espera(4);
        Assert.Equal("OrganizaLivro", Engine.Scene);
        Assert.False(OrganizaLivro.tasks);
        Assert.Equal(0, Player.animator);
    }

    [Fact]
    public void ProvaComTudoCertoTerminaATarefa()
    {
        Comecar("AjudaAluno");
        RespondeAProva();
        Assert.Equal("Parabéns, você acertou tudo", Texto("Mensagem"));
        Assert.True(AjudandoAlunoCod2.ajudoualuno);
        Assert.Equal(1, Player.animator);
        Espera(2.1f);
        Assert.Equal("SalaAula2", Engine.Scene);
    }

    [Fact]
    public void RespostaErradaEAvisadaEAQuestaoFica()
    {
        Comecar("AjudaAluno");
        Aperta("E");
        Assert.Equal("Você errou, tente novamente", Texto("Mensagem"));
        Assert.True(Visivel("Errado"));
        // The wrong answer did not advance the question: after it, S S E answers question 1
        // correctly.
        Aperta("S S E");
        Assert.Equal("Parabéns, você acertou a questão 1", Texto("Mensagem"));
    }

    [Fact]
    public void CadeadoDoArmarioAbreOCadeadoAteSerResolvido()
    {
        Comecar("SalaProfessor", 45);
        Assert.True(Visivel("Cadeado: tecla"));
        Aperta("E");
        Assert.Equal("DestrancaCadeado", Engine.Scene);
        Digita1968();
        Espera(3.1f);
        Assert.Equal("SalaProfessor", Engine.Scene);
        // Once the lock is solved, neither the prompt nor the locked-cupboard object shows, but a
        // new game brings the prompt back.
        Assert.False(Visivel("Cadeado: tecla") || Visivel("Armario trancado"));
        Comecar("MenuIncial");
        Clicar("ComecaJogo");
        Comecar("SalaProfessor", 45);
        Assert.True(Visivel("Cadeado: tecla"));
    }

    [Fact]
    public void Senha1968AbreOCadeadoEContaOItem()
    {
        Comecar("DestrancaCadeado");
        Digita1968();
        Assert.Equal("Abriu!!!", Texto("Mensagem"));
        Assert.True(DestrancaCadeado.jafezarmario);
        Assert.Equal(1, Player.animator);
        Espera(3.1f);
        Assert.Equal("SalaProfessor", Engine.Scene);
        // The player comes back beside the cupboard at 41, near the 45 where the lock was opened.
        Assert.Equal(41f, X, 1);
    }

    [Fact]
    public void SenhaErradaEAvisadaENaoAbre()
    {
        Comecar("DestrancaCadeado");
        // These are ten of Digita1968's eleven keys, leaving off the last A, so the code is wrong.
        Aperta("D S A S A A A A S A");
        Assert.Equal("Isso não esta certo...", Texto("Mensagem"));
        Espera(4);
        Assert.Equal("DestrancaCadeado", Engine.Scene);
        Assert.False(DestrancaCadeado.jafezarmario || DestrancaCadeado.tinta);
        Aperta("Escape");
        Assert.Equal("SalaProfessor", Engine.Scene);
    }

    [Fact]
    public void QuadroPegoEnquantoODiretorDorme_EmPeEPegoEVoltaParaASala()
    {
        Comecar("SalaDiretor", -20);
        Aperta("D", 150);
        Aperta("E");
        Assert.True(SalaDiretor.furto);
        Assert.False(Visivel("Quadro") || SalaDiretor.pego);
        // Waits up to 600 frames, 10 s, for the principal to notice the player standing.
        for (int i = 0; i < 600 && !SalaDiretor.pego; i++)
        {
            Quadros(1);
        }
        Assert.True(SalaDiretor.pego);
        Assert.Equal(1, Player.aiai);
        Conversa(2);
        Assert.Equal("SalaAula1", Engine.Scene);
        Assert.Equal(-72.2f, X, 1);
    }

    [Fact]
    public void AgachadoODiretorNaoVe()
    {
        Comecar("SalaDiretor", 5);
        var sala = Achar<SalaDiretor>();
        bool acordou = false;
        // Holds S every frame for up to 1200 frames, until sala.vira has been seen false and then
        // true again, so that a whole turn passes while the player is crouched.
        for (int i = 0; i < 1200 && !(acordou && sala.vira); i++)
        {
            Quadros(1, KeyCode.S);
            acordou |= !sala.vira;
        }
        Assert.True(acordou && sala.vira);
        Assert.False(SalaDiretor.pego);
        Assert.Equal(0, Player.aiai);
    }
}
