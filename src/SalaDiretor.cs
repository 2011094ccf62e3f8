/*
 * Runs a stealth room with a sleeping principal. Once the player passes the books' x, virando
 * counts down each second and flips vira, which drives the principal's animation and snoring.
 * While vira is false the player must hold S near the books or a desk to crouch; walking past the
 * books then gets them caught, which types one line of dialogue and lets E send them to SalaAula1.
 * Near the painting, E takes it and sets the static furto. The static pego stops the room's logic
 * after a catch, and Ronco is created in Start and released in OnDestroy.
 */
using FMOD;
using FMODUnity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SalaDiretor : MonoBehaviour
{
    public GameObject diretor;
    public GameObject quadro;
    public GameObject mesa;
    public GameObject mesa2;
    public GameObject livros;
    public Animator animator;
    public float Pp;
    public float Pq;
    public float Pl;
    public float Pm;
    public float Pm2;
    /// <summary>
    /// Seconds left before vira flips; shown in tempo.
    /// </summary>
    public int time = 10;
    public int aux = 10;
    public int auxT = 1;
    public int rand;
    public float Dpm;
    public float Dpm2;
    public float Dpl;
    public float Dpq;
    /// <summary>
    /// Picks animation state 0 when true and 1 when false; while false, moving past the books
    /// without crouching counts as caught.
    /// </summary>
    public bool vira = true;
    /// <summary>
    /// True when no virando tick is pending, so direto runs at most one tick at a time.
    /// </summary>
    public bool contador = true;
    public bool e = true;
    public Text E;
    public Text tempo;
    public Text Sl;
    public Text Sm;
    public Text Sm2;
    public GameObject Equadro;
    public GameObject Sp1;
    public GameObject Sm1;
    public GameObject Sm22;
    public GameObject Escondase;
    /// <summary>
    /// aimeuzovido1 asks for the snore to start, and aimeuzovido2 asks for it to stop with the wake
    /// sound; DiretorVAGABUNDO handles both. aimeuzovido1 starts true, so snoring begins on the
    /// first frame.
    /// </summary>
    public bool aimeuzovido1 = true;
    public bool startContador;
    public bool esc;
    /// <summary>
    /// These statics keep their values across scene loads: furto hides the painting on later
    /// visits, and pego must be cleared before leaving, which EtoTalk does.
    /// </summary>
    public static bool furto;
    public static bool agaixa;
    public static bool pego;

    [Header("dialogo")]    // variaveis dialogo
    public GameObject ctrlDlg;
    public Text dialogo;
    public Text nome;
    public string n1;
    public string n2;
    public Image fotinha;
    public Sprite f1;
    public Sprite f2;

    [Header("Configs")]    //velocidade desse bruxo
    //variaveis chave
    public float speed;
    public static int Aux;
    public bool bre;
    public bool fala;
    public bool acabou;
    [Header("textão")]
    public string[] hey;
    public static FMOD.Studio.EventInstance Ronco;
    public bool aimeuzovido2 = false;
    public bool aimeuzovido3 = false;
    FMODUnity.StudioListener Listener;

    // Start is called before the first frame update
    void Start()
    {
        if (furto)
        {
            quadro.SetActive(false);

        }
        diretor.transform.position = new Vector3(10.9f, diretor.transform.position.y, 5f);

        hey[0] = "O que você está fazendo aqui? Teu professor te deixará de detenção!";

        // Integer Random.Range excludes 7, so the first countdown is 3 to 6 seconds; later ones
        // are 5 or 6.
        rand = Random.Range(3, 7);
        time = rand;
        Ronco = RuntimeManager.CreateInstance("event:/JOGO/DX/DX_Ronco");
        Listener = FindObjectOfType<FMODUnity.StudioListener>();
    }

    void OnDestroy()
    {
        Ronco.release();
    }

    // Update is called once per frame
    void Update()
    {
        // After a catch, only the dialogue keys and the shout keep running.
        if (pego == false)
        {
            distancias();
            preesE();
            direto();
            preesS();
            Pego();
            DiretorVAGABUNDO();
        }
        EtoTalk();
        Grito();
    }
    public void distancias()
    {
        Pp = Player.posicao;
        Pm = mesa.transform.position.x;
        Pm2 = mesa2.transform.position.x;
        Pl = livros.transform.position.x;
        Pq = quadro.transform.position.x;
        // Absolute x distances. Example: player at 3 and books at 5 give Dpl 2, which is inside
        // the books' range.
        Dpl = Pp - Pl >= 0 ? Pp - Pl : Pl - Pp;
        Dpm = Pp - Pm >= 0 ? Pp - Pm : Pm - Pp;
        Dpq = Pp - Pq >= 0 ? Pp - Pq : Pq - Pp;
        Dpm2 = Pp - Pm2 >= 0 ? Pp - Pm2 : Pm2 - Pp;
    }
    public void preesS()
    {
        Sl.text = Dpl <= 2 ? "S" : " ";
        Sm.text = Dpm <= 5 ? "S" : " ";
        Sm2.text = Dpm2 <= 5 ? "S" : " ";
        if (Dpl <= 2)
        {
            Sp1.SetActive(true);
        }
        else
        {
            Sp1.SetActive(false);
        }

        if (Dpm <= 5)
        {
            Sm1.SetActive(true);
        }
        else
        {
            Sm1.SetActive(false);
        }
        if (Dpm2 <= 5)
        {
            Sm22.SetActive(true);
        }
        else
        {
            Sm22.SetActive(false);
        }

        // Crouching is accepted a little further from the desks (5.5 and 5.3) than the S prompt
        // shows (5); S down and up are read only while inside one of these ranges.
        if (Dpl <= 2 || Dpm <= 5.5 || Dpm2 <= 5.3)
        {
            if (Input.GetKeyDown("s"))
            {
                Player.parou = true;
                agaixa = true;

            }
            if (Input.GetKeyUp("s"))
            {
                Player.parou = false;
                agaixa = false;
                Player.firttime = true;
            }
        }
    }
    public void preesE()
    {
        if (furto == false)
        {
            E.text = Dpq <= 10 ? "E" : " ";
            if (Dpq <= 10)
            {
                Equadro.SetActive(true);
            }
            else
            {
                Equadro.SetActive(false);
            }
        }
        else
        {
            E.text = " ";
            Equadro.SetActive(false);
        }
        // The painting can't be taken while Player.parou is set, which covers crouching and
        // dialogue.
        if (furto == false && Player.parou == false && Dpq <= 10 && Input.GetKeyDown("e"))
        {
            RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Pegar_Quadro", GetComponent<Transform>().position);
            quadro.SetActive(false);
            E.text = " ";
            furto = true;
        }
    }
    public void direto()
    {
        // contador is false during a tick, so a new virando starts only after the previous one has
        // finished.
        if (startContador)
        {
            if (contador)
            {
                StartCoroutine(virando());
            }
        }
        else
        {
            StopCoroutine(virando());

        }
        // Player.posicao exactly equal to Pl neither starts nor resets the countdown.
        if (Player.posicao > Pl)
        {
            startContador = true;
        }

        // Stepping back left of the books resets the principal to asleep and rerolls the
        // countdown; if the wake warning (time 2) had stopped the snoring, it starts again.
        if (Player.posicao < Pl)
        {
            if (time <= 2)
            { aimeuzovido1 = true; aimeuzovido2 = false; }
            vira = true;
            startContador = false;
            rand = Random.Range(5, 7);
            time = rand;
        }
        if (vira)
        {
            animator.SetInteger("TrocaAnim", 0);
        }
        if (!vira)
        {
            animator.SetInteger("TrocaAnim", 1);
        }

    }

    public void Pego()
    {
        // Caught when the player isn't crouching (parou false), vira is false and the player is
        // past the books; Player.aiai counts the catches.
        if (Player.parou == false && vira == false && Player.posicao > Pl)
        {
            startContador = false;
            pego = true;
            Player.aiai += 1;
            bre = false;
            dialogo.text = " ";
            StartCoroutine(Fala());
            Player.parou = true;
            aimeuzovido2 = false;
            Ronco.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        }
    }
    public void EtoTalk()
    {
        // While e is true, E sets bre so that Fala stops and the whole line appears at once.
        if (Input.GetKeyDown(KeyCode.E) && e == true)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            bre = true;
            dialogo.text = " ";
            dialogo.text = hey[Aux];
        }
        // Once Fala has finished, e is false and E leaves for SalaAula1. LoadScene completes on a
        // later frame, so the resets below still run; clearing the static pego is what lets the
        // room's logic run on the next visit.
        if (Input.GetKeyDown(KeyCode.E) && e == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            Player.POSICAO = -72.2f;
            SceneManager.LoadScene("SalaAula1");
            RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Batendo_Porta", GetComponent<Transform>().position);
            ctrlDlg.SetActive(false);
            Player.parou = false;
            pego = false;

        }
    }


    /// <summary>
    /// Example with time 3 and vira true: ticks show 3, then 2 (wake sound and hiding hint), then
    /// 1, and at 0 vira becomes false and time is redrawn as 5 or 6. Reaching 0 while vira is false
    /// sets it true again and asks for the snore to restart.
    /// </summary>
    IEnumerator virando()
    {
        tempo.text = "virando em " + time.ToString();
        contador = false;
        yield return new WaitForSeconds(1);
        time -= 1;
        if (time == 0)
        {
            rand = Random.Range(5, 7);
            time = rand;
            if (vira == false)
            {
                aimeuzovido1 = true;
                vira = true;
            }
            else if (vira == true)
            {
                vira = false;
            }
        }
        else if (time == 2 && vira == true)
        {
            aimeuzovido2 = true;
            Escondase.SetActive(true);
            StartCoroutine(ApagaEscondase());
        }
        contador = true;
    }
    IEnumerator ApagaEscondase()
    {
        yield return new WaitForSeconds(2);
        Escondase.SetActive(false);
    }
    /// <summary>
    /// Types hey[Aux] one letter every speed seconds, with a typing sound for each non-space
    /// letter, then clears e so the next E leaves the room.
    /// </summary>
    IEnumerator Fala()
    {
        ctrlDlg.SetActive(true);
        fotinha.sprite = f2;
        nome.text = n2;
        foreach (char letter in hey[Aux])
        {
            if (letter != ' ')
            {
                RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_EscrevendoDialogos", GetComponent<Transform>().position);
            }

            if (bre)
            {
                break;
            }
            dialogo.text += letter;
            yield return new WaitForSeconds(speed);
        }
        e = false;

    }

    public void DiretorVAGABUNDO()
    {
        // Only one request is handled per frame, and starting the snore takes priority.
        if (aimeuzovido1)
        {
            RuntimeManager.AttachInstanceToGameObject(Ronco, diretor.transform, GetComponent<Rigidbody2D>());
            Ronco.start();
            aimeuzovido1 = false;
        }
        else if (aimeuzovido2)
        {
            Ronco.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Acordar", GetComponent<Transform>().position);
            aimeuzovido2 = false;
        }
    }

    public void Grito()
    {
        // aimeuzovido3 is never cleared here, so the shout plays once per scene instance.
        if (pego && aimeuzovido3 == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Hey2", GetComponent<Transform>().position);
            aimeuzovido3 = true;
        }
    }
}
