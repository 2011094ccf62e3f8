/*
 * Runs a one-time conversation with a character. When the player comes within ds of this object's
 * x position, the talk starts by itself and types each entry of hey letter by letter, with the
 * speaker's portrait and name. E either finishes the entry being typed or moves on to the next
 * one. The static aux and faloucomBruno outlive this component, and once faloucomBruno is set
 * Start hides Bruninho. After the last entry, telaPreta fades the screen to black and back and
 * finally sends Bruninho past x 200, where Update deactivates it.
 */
using FMODUnity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bruno : MonoBehaviour
{
    [Header("Fade")]
    public Image transita;
    /// <summary>
    /// Tint for the fade image; telaPreta changes its alpha in place, so the value set in the
    /// inspector is where the fade starts.
    /// </summary>
    public Color preto;
    public float speedTransita;

    public float distancia;
    public float posicao;

    [Header("Ajustar")]
    public float ds;
    public Text E;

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
    /// <summary>
    /// Static, so the current entry survives scene loads; Fala raises it after each entry, up to
    /// hey.Length.
    /// </summary>
    public static int aux;
    /// <summary>
    /// Set by E while typing so that Fala stops adding letters and the whole entry is written at
    /// once.
    /// </summary>
    public bool bre;
    /// <summary>
    /// True while no entry is being typed; E moves on or ends the talk only when it is set.
    /// </summary>
    public bool e = true;
    public bool podefade = true;
    public bool fala;
    public bool apaga = true;
    public bool acabou;
    [Header("textão")]
    public string[] hey;
    public static bool faloucomBruno;
    public static bool comecoufalar;
    public GameObject Bruninho;

    // Start is called before the first frame update
    void Start()
    {
        if (faloucomBruno)
        {
            Bruninho.SetActive(false);
        }
        posicao = transform.position.x;
        // Start writes indexes 0 to 8, so hey must hold at least nine entries, and its length
        // decides when the talk ends.
        hey[0] = "Iae mano, de boas?";
        hey[1] = "Iae cara, tudo tranquilo.";
        hey[2] = "É o seguinte: vai ter um protesto em prol das minorias, para mostrar que nós temos voz e não podemos ficar quietos perante a repressão.";
        hey[3] = "Sozinho ninguém será libertado, precisamos de união para voltarmos a termos liberdade. Posso contar contigo?";
        hey[4] = "Pode sim mano! O que tenho que fazer?";
        hey[5] = "Certo, pegue esta lista, eu preciso de todos os itens dela.";
        hey[6] = "Tome cuidado com os guardas, não seja pego três vezes ou já sabe... a agressividade deles é semelhante a ignorância. O pessoal costuma deixar os armários destrancados, eles são ótimos para se esconder.";
        hey[7] = "Beleza";
        hey[8] = "Boa sorte, a revolução está nascendo em você!";
    }

    // Update is called once per frame
    void Update()
    {
        if (Bruninho.transform.position.x > 200)
        {
            Bruninho.SetActive(false);
        }
        if (fala == false)
        {
            preesE();
        }
        else if (fala == true)
        {
            EtoTalk();
        }
    }

    public void preesE()
    {
        // Manual absolute horizontal distance; coming within ds starts the talk without needing
        // any key press, once per game.
        distancia = posicao - Player.posicao > 0 ? posicao - Player.posicao : Player.posicao - posicao;
        // Example: posicao 10 and Player.posicao 7 give distancia 3, which starts the talk if ds
        // is above 3; Player.parou and Player.prof are set for the whole talk.
        if (distancia < ds && faloucomBruno == false)
        {
            comecoufalar = true;
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            fala = true;
            Player.parou = true;
            ctrlDlg.SetActive(true);
            e = false;
            bre = false;
            dialogo.text = " ";
            Player.prof = true;
            StartCoroutine(Fala());
        }
        else
        {
            E.text = " ";
        }
    }
    public void EtoTalk()
    {
        // The hey.Length >= aux test stops E from acting once aux is past the end; when aux equals
        // hey.Length the last entry has been shown and this press closes the dialogue.
        if (Input.GetKeyDown(KeyCode.E) && e == true && hey.Length >= aux)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            if (aux == hey.Length)
            {
                //ativar cena de transição
                ctrlDlg.SetActive(false);
                StartCoroutine(telaPreta());
                faloucomBruno = true;
                fala = false;
            }
            else
            {
                e = false;
                bre = false;
                dialogo.text = " ";
                StartCoroutine(Fala());
            }
        }
        else if (Input.GetKeyDown(KeyCode.E) && e == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            bre = true;
            dialogo.text = " ";
            dialogo.text = hey[aux];
        }
    }

    IEnumerator Fala()
    {
        // Entries 1, 4 and 7 use f1 and n1, and the other indexes up to 8 use f2 and n2.
        if (aux == 0 || aux == 2 || aux == 3 || aux == 5 || aux == 6 || aux == 8)
        {
            fotinha.sprite = f2;
            nome.text = n2;
        }
        if (aux == 1 || aux == 4 || aux == 7)
        {
            fotinha.sprite = f1;
            nome.text = n1;
        }
        foreach (char letter in hey[aux])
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
        e = true;
        // aux stops at hey.Length, which is what makes the next E end the talk.
        if (aux < hey.Length)
        {
            aux += 1;
        }
    }
    /// <summary>
    /// Each run sets the image colour, waits 0.02 s, steps alpha by speedTransita * Time.deltaTime
    /// and then starts a fresh run, until podefade is cleared.
    /// </summary>
    IEnumerator telaPreta()
    {
        transita.color = preto;
        yield return new WaitForSeconds(0.02f);
        if (podefade == true)
        {
            // At full black, apaga reverses the fade and Bruninho is moved to this object's x at z
            // 400.
            if (preto.a >= 1)
            {
                apaga = false;
                ctrlDlg.SetActive(false);
                Bruninho.transform.position = new Vector3(transform.position.x, transform.position.y, 400);
            }
            // Once alpha drops below 0 the fade is over: Bruninho goes to x 500, which Update's x
            // > 200 check deactivates, and the player may move again. This run still starts one
            // more telaPreta, which ends at once because podefade is false.
            if (preto.a < 0)
            {
                podefade = false;
                Bruninho.transform.position = new Vector3(500, transform.position.y, 400);
                Player.parou = false;
            }
            if (apaga ==  true)
            {
                preto.a += speedTransita * Time.deltaTime;
            }
            else if (apaga == false)
            {
                preto.a -= speedTransita * Time.deltaTime;
            }
            StartCoroutine(telaPreta());
        }
       
    }
}
