/*
 * Dialogue tests that step through talks with E using Conversa, where the opening press shows a
 * line only partly and the next press shows it whole. Each talk unlocks something: doors, the
 * guards' patrol, the library task, the exam and the ending, which needs all three items.
 */
using Stubs;
using Xunit;

public class ConversaTestes : Partida
{
    [Fact]
    public void ProfessorFalaLinhaALinhaEAbreAsPortas()
    {
        Comecar("SalaAula1", -40);
        // Before the teacher's talk, the Andar1 door prompt is hidden.
        Assert.False(Visivel("Porta Andar1: tecla"));
        Comecar("SalaAula1", -65);
        Aperta("E");
        Assert.True(Visivel("Dialogo"));
        Assert.True(Player.parou);
        Assert.NotEqual("Você é muito corajoso de dormir na minha aula!", Texto("Fala"));
        Aperta("E");
        Assert.Equal("Você é muito corajoso de dormir na minha aula!", Texto("Fala"));
        // The 2 presses so far plus these 9 make the 11 that FalaComProfessor uses to finish the
        // same talk.
        Conversa(9);
        Assert.False(Visivel("Dialogo"));
        Assert.False(Player.parou);
        Aperta("D", 150);
        Assert.True(Visivel("Porta Andar1: tecla"));
    }

    [Fact]
    public void BrunoComecaAMissaoEOsGuardasPatrulham()
    {
        Comecar("Andar1", -70);
        var guarda = Achar<Guarda>().transform;
        Espera(1);
        // With no talk yet, the guard is still at 25 after one second.
        Assert.Equal(25f, guarda.position.x);
        Aperta("D", 60);
        // Walking into Bruno opens the dialog without any E press.
        Assert.True(Visivel("Dialogo"));
        Conversa(18);
        Assert.False(Visivel("Dialogo"));
        Espera(2);
        Assert.True(Bruno.faloucomBruno);
        Assert.False(Visivel("Bruno") || Player.parou);
        float x = guarda.position.x;
        Espera(0.5f);
        // Once the mission has started, the guard moves about 5 units in 0.5 s, checked to the
        // nearest unit.
        Assert.Equal(x + 5, guarda.position.x, 0);
    }

    [Fact]
    public void BibliotecariaAbreATarefaEDepoisEntregaACartolina()
    {
        Comecar("Biblioteca", -86);
        Assert.False(Visivel("Estante: tecla"));
        Comecar("Biblioteca", -53);
        Conversa(13);
        Espera(0.5f);
        Assert.False(Visivel("Dialogo"));
        Aperta("A", 200);
        Assert.True(Visivel("Estante: tecla"));
        Aperta("E");
        Assert.Equal("OrganizaLivro", Engine.Scene);
        OrdenaLivros();
        Espera(3.1f);
        Assert.Equal("Biblioteca", Engine.Scene);
        // The cardboard is handed over only in a second talk, after the books are shelved.
        Assert.False(Bibliotecaria.pegoucart);
        Aperta("D", 170);
        Conversa(2);
        Assert.True(Bibliotecaria.pegoucart);
    }

    [Fact]
    public void AlunoConversaEAbreAProva()
    {
        Comecar("SalaAula2", -68);
        Conversa(13);
        Espera(0.5f);
        Assert.Equal("AjudaAluno", Engine.Scene);
    }

    [Fact]
    public void ConversaFinalComTodosOsItensPassaOFinal()
    {
        Comecar("OrganizaLivro");
        OrdenaLivros();
        Espera(3.1f);
        Comecar("AjudaAluno");
        RespondeAProva();
        Comecar("DestrancaCadeado");
        Digita1968();
        Comecar("Andar1", -71);
        // With all three items, 3 presses close the talk without leaving Andar1; after an E press
        // in the principal's room, 7 presses lead to the ending cutscene.
        Conversa(3);
        Assert.False(Visivel("Dialogo"));
        Assert.Equal("Andar1", Engine.Scene);
        Comecar("SalaDiretor", 5);
        Aperta("E");
        Comecar("Andar1", -71);
        Conversa(7);
        Assert.Equal("Cutscene2 (final)", Engine.Scene);
    }

    [Fact]
    public void ConversaFinalAntesDeTodosOsItensSoRepeteOPedido()
    {
        Comecar("Andar1", -71);
        Conversa(3);
        Assert.False(Visivel("Dialogo"));
        // Without the items, the talk ends on the repeated request.
        Assert.Equal("Pegue as coisas e depois volte aqui", Texto("Fala"));
        Assert.Equal("Andar1", Engine.Scene);
    }
}
