/*
 * Handles main-menu buttons: scene changes, quitting, master volume and starting a new game.
 * ComecaJogo sets the static state that other scripts keep across scenes back to its starting
 * values, then loads the opening cutscene. The volume buttons change Amplitude in 0.2 steps and
 * apply it to the master VCA fetched in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FMODUnity;
using FMOD.Studio;

public class Button_controler_menu : MonoBehaviour
{
    /// <summary>
    /// Starts at 1 each time this component loads and is not read back from the VCA, so the first
    /// press always steps from 1.
    /// </summary>
    public float Amplitude = 1;
    private VCA VcaController;

    void Start()
    {
        VcaController = RuntimeManager.GetVCA("vca:/Master");
    }

    public void ComecaJogo()
    {
        // A new game needs every static field reset here, because static values persist across
        // scene loads.
        BrunoPrimeiroAndar.aux = 0;
        DestrancaCadeado.tinta = false;
        OrganizaLivro.tasks = false;
        SalaDiretor.furto = false;
        SalaDiretor.pego = false;
        SalaDiretor.agaixa = false;
        DestrancaCadeado.jafezarmario = false;
        AjudandoAlunoCod2.ajudoualuno = false;
        Bruno.aux = 0;
        Bruno.faloucomBruno = false;
        ProfessorSala1.aux = 0;
        Guarda.comeca = 25;
        Guarda.pego = false;
        Player.aiai = 0;
        Player.parou = false;
        Player.prof = false;
        Player.diretor = false;
        Player.primeiravez = true;
        Player.firttime = true;
        Player.animator = 0;
        Player.confirmaMenu = false;
        Player.chamacfg = false;
        Bibliotecaria.falouComBiblio = false;
        Player.chamacfg = false;
        Bruno.comecoufalar = false;
        DestrancaCadeado.olhousenha = false;
        Bibliotecaria.pegoucart = false;
        // Restores normal game speed, since Time.timeScale also persists across scene loads.
        Time.timeScale = 1;
        Porta.maisdeum = 0;
        SceneManager.LoadScene("Cutscene1 (inicial)");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void Configuracoes()
    {
        SceneManager.LoadScene("Configuracao");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void VoltaMenu()
    {
        SceneManager.LoadScene("MenuIncial");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void VoltaCFG()
    {
        SceneManager.LoadScene("Configuracao");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void Creditos()
    {
        SceneManager.LoadScene("Creditos");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void SairDoJogo()
    {
        Application.Quit();
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }
    public void AumentaVol()
    {
        // 0.2 steps from 1: the fifth lands a hair above 2 in float, so the highest value is about 2.
        if(Amplitude <= 2)
        {
            Amplitude = Amplitude + 0.2f;
            VcaController.setVolume(Amplitude);
        }
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_FeedbackVolume", GetComponent<Transform>().position);
    }
    public void AbaixaVol()
    {
        // From 1, five presses step through 0.8, 0.6, 0.4 and 0.2 to about 0, where this guard
        // blocks further steps.
        if(Amplitude > 0.1f)
        {
            Amplitude = Amplitude - 0.2f;
            VcaController.setVolume(Amplitude);
        }
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_FeedbackVolume", GetComponent<Transform>().position);
    }

}
