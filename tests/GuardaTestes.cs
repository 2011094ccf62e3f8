/*
 * Guard tests: a capture opens a dialog, and finishing it sends the player to SalaAula1, with
 * Player.aiai counting captures and the third ending the game.
 */
using Stubs;
using Xunit;

public class GuardaTestes : Partida
{
    [Fact]
    public void GuardaPegaQuemEstaNaFrenteEMandaParaASalaComUmaVidaAMenos()
    {
        Comecar("Andar1", 35);
        Assert.True(Guarda.pego);
        Assert.True(Visivel("Dialogo"));
        Conversa(6);
        Assert.Equal("SalaAula1", Engine.Scene);
        Assert.Equal(1, Player.aiai);
        Assert.Equal(-72.2f, X, 1);
    }

    [Fact]
    public void GuardaSoPegaDoLadoParaOndeOlha()
    {
        // Starting at 15, left of the guard's 25, is safe; walking right past him gets the player
        // caught.
        Comecar("Andar1", 15);
        Espera(1);
        Assert.False(Guarda.pego);
        Aperta("D", 110);
        Assert.True(Guarda.pego);
    }

    [Fact]
    public void TerceiraCapturaEFimDeJogo()
    {
        for (int vez = 1; vez <= 3; vez++)
        {
            Comecar("Andar1", 35);
            Conversa(6);
            Assert.Equal(vez < 3 ? "SalaAula1" : "GameOver", Engine.Scene);
        }
    }
}
