/*
 * Menu and cutscene tests that press buttons by handler name through Clicar, which fails when
 * nothing answers. They cover moving between screens, the new-game reset of static state, volume
 * steps and bounds, and the timing and skip rules of both cutscenes.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class MenuTestes : Partida
{
    [Fact]
    public void NovoJogoZeraOEstadoEPassaAIntro_EOsBotoesLevamAsTelas()
    {
        Comecar("Creditos");
        Clicar("VoltaMenu");
        Assert.Equal("MenuIncial", Engine.Scene);
        Clicar("OnPointerEnter");
        Assert.True(Visivel("Seta"));
        Clicar("Configuracoes");
        Assert.Equal("Configuracao", Engine.Scene);
        Clicar("VoltaMenu");
        Clicar("Creditos");
        Assert.Equal("Creditos", Engine.Scene);
        Clicar("VoltaMenu");

        // Every static here is dirtied first, so that ComecaJogo can be seen resetting each one,
        // including Time.timeScale back to 1 and Guarda.comeca to 25.
        OrganizaLivro.tasks = SalaDiretor.furto = Bruno.faloucomBruno = Player.prof = true;
        Player.aiai = 2;
        Player.animator = 3;
        Guarda.comeca = -50;
        Time.timeScale = 0;
        Clicar("ComecaJogo");
        Assert.Equal("Cutscene1 (inicial)", Engine.Scene);
        Assert.False(OrganizaLivro.tasks || SalaDiretor.furto || Bruno.faloucomBruno || Player.prof);
        Assert.Equal((0, 0, 25f, 1f), (Player.aiai, Player.animator, Guarda.comeca, Time.timeScale));

        Comecar("MenuIncial");
        Clicar("SairDoJogo");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void VolumeSobeEDesce()
    {
        Comecar("Configuracao");
        var menu = Achar<Button_controler_menu>();
        Clicar("AumentaVol");
        // One raise gives 1.2 and two lowers give 0.8, so each click moves 0.2 from a start of
        // 1.0.
        Assert.Equal(1.2f, menu.Amplitude, 3);
        Clicar("AbaixaVol");
        Clicar("AbaixaVol");
        Assert.Equal(0.8f, menu.Amplitude, 3);
    }

    [Fact]
    public void VolumeParaNosLimites()
    {
        Comecar("Configuracao");
        var menu = Achar<Button_controler_menu>();
        for (int i = 0; i < 10; i++)
        {
            Clicar("AumentaVol");
        }
        // Ten raises from 1.0 reach the cap; an eleventh must change nothing, and the cap lies
        // between 2 and 2.21.
        float maximo = menu.Amplitude;
        Clicar("AumentaVol");
        Assert.Equal(maximo, menu.Amplitude);
        Assert.InRange(maximo, 2f, 2.21f);
        for (int i = 0; i < 20; i++)
        {
            Clicar("AbaixaVol");
        }
        // Twenty lowers are enough to reach the floor, near zero.
        Assert.InRange(menu.Amplitude, -0.001f, 0.1f);
    }

    [Fact]
    public void IntroTerminaNaSalaDeAula()
    {
        // The constructor has already started the intro; at 8 s it is still playing, and by 9.5 s
        // the player is in SalaAula1 at -70.3.
        Espera(8);
        Assert.Equal("Cutscene1 (inicial)", Engine.Scene);
        Assert.False(Visivel("Tela preta"));
        Espera(1.5f);
        Assert.Equal("SalaAula1", Engine.Scene);
        Assert.Equal(-70.3f, X, 2);
    }

    [Fact]
    public void IntroSoPulaComEDepoisDoPrimeiroJogo_EComPSempre()
    {
        Player.Jajogou = false;
        Comecar("Cutscene1 (inicial)");
        Aperta("E");
        Assert.Equal("Cutscene1 (inicial)", Engine.Scene);
        Assert.False(Visivel("Botao pular"));
        Aperta("P");
        Assert.Equal("SalaAula1", Engine.Scene);

        // Comecar does not reset Jajogou, so this second run expects the first pass through the
        // intro to have enabled the skip on E.
        Comecar("Cutscene1 (inicial)");
        Assert.Equal("Pular", Texto("Botao pular"));
        Aperta("E");
        Assert.Equal("SalaAula1", Engine.Scene);
    }

    [Fact]
    public void FinalMostraOsCreditosEVoltaAoMenu()
    {
        Comecar("Cutscene2 (final)");
        // The video is visible at 6.5 s and gives way to the credits by 7.5 s; by 12.6 s the
        // button offers the return to the menu.
        Espera(6.5f);
        Assert.True(Visivel("Video"));
        Espera(1);
        Assert.False(Visivel("Video"));
        Assert.True(Visivel("Tela de creditos"));
        Espera(5.1f);
        Assert.Equal("Voltar para o menu", Texto("Botao pular"));
        Aperta("E");
        Assert.Equal("MenuIncial", Engine.Scene);
    }
}
