/*
 * Plays a video cutscene with a matching FMOD event and then moves on, and the CenaTroca string
 * picks the behavior. "SalaAula1" runs the opening clip and hands off to that scene, while
 * "MenuIncial" runs the closing clip and ends on a credits screen. Awake creates both event
 * instances and reads the clip length in frames. Each Update starts the right event once playback
 * has begun and polls the current frame to hide the black cover and detect the end. OnDestroy
 * releases both instances.
 */
using System.Collections;
using FMOD;
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Random = UnityEngine.Random;

public class Cutscene : MonoBehaviour
{
    public VideoPlayer videoPlayer;
    public GameObject TelaPreta;
    public GameObject BotaoPular;
    public GameObject telacreditos;
    public GameObject video;
    public Text textopula;
    public string CenaTroca = "SalaAula1";
    /// <summary>
    /// Holds the current video frame, so it stays 0 until playback starts and gates the one-time
    /// audio start in Update.
    /// </summary>
    public float TempoVideo;
    /// <summary>
    /// Total frames of the clip, read once in Awake; both end checks subtract a frame margin from
    /// it.
    /// </summary>
    public float TempoTotal;
    private FMOD.Studio.EventInstance Cut;
    private FMOD.Studio.EventInstance Cut2;
    
    
    bool jaaperteiesc = false;
    /// <summary>
    /// Keeps the cutscene event from being started again on later frames, since Update runs every
    /// frame.
    /// </summary>
    private bool unavez = false;
    void Awake()
    {
    
        Cut = FMODUnity.RuntimeManager.CreateInstance("event:/JOGO/Cutscene/CutsceneInicial");
        Cut2 = FMODUnity.RuntimeManager.CreateInstance("event:/JOGO/Cutscene/CutsceneFinal");
        //INSTÂNCIA -> código que atribui o evento a uma variável que será usada para controle do evento
        TempoTotal = videoPlayer.frameCount;
    }

    void OnDestroy()
    {
        Cut.release();
        Cut2.release();
    }

    void Update()
    {

        // TempoVideo is only refreshed further down this method, so the audio starts one frame
        // after the video first reports a positive frame.
        if (CenaTroca == "SalaAula1" && TempoVideo > 0 && unavez == false)
        {
            Cut.start();
            unavez = true;
        }
        else if (CenaTroca == "MenuIncial" && TempoVideo > 0 && unavez == false)
        {
            Cut2.start();
            unavez = true;
        }
        RuntimeManager.AttachInstanceToGameObject(Cut, GetComponent<Transform>(), GetComponent<Rigidbody2D>());

        if (CenaTroca == "SalaAula1")
        {
            // The skip prompt depends on Player.Jajogou, which Player.Start sets, so it appears
            // only after a Player has started at least once.
            if (Player.Jajogou)
            {
                textopula.text = "Pular";
                BotaoPular.SetActive(true);
                if (Input.GetKeyDown(KeyCode.E))
                {
                    Cut.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
                    RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                    // Player.Start reads POSICAO as the spawn x in the loaded scene.
                    Player.POSICAO = -70.3f;
                    SceneManager.LoadScene(CenaTroca);
                }
            }
            else
            {
                textopula.text = " ";
                BotaoPular.SetActive(false);
            }

            TempoVideo = videoPlayer.frame;
            if (TempoVideo > 0)
            {
                TelaPreta.SetActive(false);
            }


            // Ending 50 frames early hands off before the last frames, e.g. at frame 1950 of a
            // 2000-frame clip; P forces the same handoff at any time.
            if (TempoVideo >= TempoTotal - 50 || Input.GetKeyDown(KeyCode.P))
            {
                Cut.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
                Player.POSICAO = -70.3f;
                SceneManager.LoadScene("SalaAula1");
            }
        }

        else if (CenaTroca == "MenuIncial")
        {
            TempoVideo = videoPlayer.frame;
            if (TempoVideo > 0)
            {
                TelaPreta.SetActive(false);
            }

            // Once the video is hidden it reports frame -1, so the credits coroutine starts here
            // once, and again only on another P.
            if (TempoVideo >= TempoTotal - 180 || Input.GetKeyDown(KeyCode.P))
            {
                video.SetActive(false);
                Cut2.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
                telacreditos.SetActive(true);
                StartCoroutine(creditos());
            }

            // E returns to the scene named by CenaTroca, and only once the video object is hidden
            // and the frame reads -1.
            if (Input.GetKeyDown(KeyCode.E) && TempoVideo == -1)
            {
                RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                SceneManager.LoadScene(CenaTroca);
            }
        }
    }

    IEnumerator creditos()
    {
        // The return button and its label appear 5 seconds after the credits are shown.
        yield return new WaitForSeconds(5);
        BotaoPular.SetActive(true);
        textopula.text = "Voltar para o menu";
    }
}
