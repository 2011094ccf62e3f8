/*
 * Scene tests that move the player by holding keys and waiting whole frames. Each one starts after
 * the new-game click made by the Partida constructor. They check the walking limits and the
 * trailing camera, the pause menu freezing time, doors and stairs that load the next scene only
 * after a delay, the notice board, and hiding in the locker.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class CenarioTestes : Partida
{
    [Fact]
    public void AndaDentroDosLimitesComACameraAtras()
    {
        Comecar("SalaAula1", -50);
        var camera = Achar<Camera>().transform;
        Aperta("D", 60);
        // 60 frames of D move the player 10 units, from -50 to -40, and the camera is still level
        // with him.
        Assert.Equal(-40f, X, 1);
        Assert.Equal(-40f, camera.position.x, 1);
        Aperta("D", 300);
        // Another 300 frames only get as far as about -35, so the walk stops at a right-hand
        // limit, while the camera stays about 3.89 units behind at -38.89.
        Assert.InRange(X, -35.2f, -34.8f);
        Assert.Equal(-38.89f, camera.position.x, 1);
        Aperta("A", 600);
        // On the left the limit is about -75, and the camera again stops 3.89 units short, at
        // -71.11.
        Assert.InRange(X, -75.2f, -74.8f);
        Assert.Equal(-71.11f, camera.position.x, 1);
    }

    [Fact]
    public void PausaCongelaOTempoEMostraTarefasECoracoes()
    {
        // Bruno's talk comes first so the pause screen has tasks and hearts to show.
        FalaComBruno();
        Aperta("Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Visivel("Lista de tarefas"));
        Assert.Equal("3 coracoes", Objeto("Coracoes").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("livros por fazer", Objeto("Tarefa livros").GetComponent<SpriteRenderer>().sprite.name);
        float x = X;
        // While time is frozen, 30 frames of held D must leave X exactly as it was.
        Aperta("D", 30);
        Assert.Equal(x, X);
        Clicar("Vaiconfig");
        Assert.True(Visivel("Configuracoes"));
        Clicar("ChamaConfirmaMenu");
        Assert.False(Visivel("Configuracoes"));
        Assert.True(Visivel("Confirma volta ao menu"));
        Aperta("Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Visivel("Pausa") || Visivel("Confirma volta ao menu"));
        Aperta("Escape");
        Clicar("VaiProMenu");
        Assert.Equal("MenuIncial", Engine.Scene);
    }

    [Fact]
    public void PortaEEscadaEscurecemECarregamACenaNoXDaPorta()
    {
        FalaComProfessor();
        Aperta("D", 150);
        Aperta("E");
        // 2.5 s after E the scene is still SalaAula1; only by 3.5 s has Andar1 loaded, with the
        // player at -85.
        Espera(2.5f);
        Assert.Equal("SalaAula1", Engine.Scene);
        Espera(1);
        Assert.Equal("Andar1", Engine.Scene);
        Assert.Equal(-85f, X, 1);

        Comecar("Andar1", 85);
        Aperta("E");
        Espera(6);
        Assert.Equal("Andar2", Engine.Scene);
        Assert.Equal(-85f, X, 1);
    }

    [Fact]
    public void QuadroSeteMostraADicaDoCadeado()
    {
        FalaComProfessor();
        Comecar("Andar2", -65);
        Aperta("E");
        Espera(3.5f);
        Assert.Equal("Aviso2", Engine.Scene);
        Assert.Equal("Aviso 7", Objeto("Aviso").GetComponent<SpriteRenderer>().sprite.name);
        Aperta("E");
        Assert.Equal("Andar2", Engine.Scene);
        Assert.Equal(-65f, X, 1);
        Comecar("DestrancaCadeado");
        Assert.True(Visivel("Dica da senha"));
    }

    [Fact]
    public void ArmarioEscondeEnquantoSegurarS()
    {
        Comecar("Andar2", 15);
        // S and D are held together for 30 frames: D is ignored, so x stays 15, and the player
        // moves to z 20.1.
        Quadros(30, KeyCode.S, KeyCode.D);
        var posicao = Achar<Player>().transform.position;
        Assert.Equal((15f, 20.1f), (posicao.x, posicao.z));
        Assert.True(Player.parou);
        // After 30 frames with no keys, z is back to 0 and movement is allowed again.
        Quadros(30);
        Assert.Equal(0f, Achar<Player>().transform.position.z);
        Assert.False(Player.parou);
    }
}
