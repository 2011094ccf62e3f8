/*
 * Runs a patrolling guard that walks between two x limits, sweeps a flashlight sprite over listed
 * anchor points, and catches the player who is within 17 units on the side it faces. Update either
 * patrols and checks for the player (para false) or runs the catch dialogue (para true). A catch
 * sets the shared static flags Player.parou and pego, and the Fala coroutine types the lines in
 * hey one letter at a time. Pressing E after the last line increments Player.aiai and reloads the
 * classroom scene. The static comeca sets the guard's starting x, and Porta writes it before a
 * scene change.
 */
using System.Collections;
using System.Collections.Generic;
using FMOD;
using FMOD.Studio;
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Guarda : MonoBehaviour
{
    //inteiro
    public int direcao = -10;
    private float luagarLuz = 14.3f;

    //float
    public float posicaoA;
    public float distancia;
    public float limiteE;
    public float limiteD;

    /// <summary>
    /// Static so that Porta can set it before a scene load; Start places the guard at this x.
    /// </summary>
    public static float comeca = 25f;

    //bool

    public bool lado;

    //SpriteRe
    public SpriteRenderer
        sprite,
        SpriteLuz;
    public GameObject estudante;
    [Header("dialogo")] 
    public GameObject ctrlDlg;
    public Text dialogo;
    public Text nome;
    public string n2;
    public Image fotinha;
    public Sprite f1, f2;
    [Header("Configs")]
    public float speed;
    public int aux;

    public GameObject luz;

    /// <summary>
    /// e marks that the current line is fully shown, and bre tells Fala to stop typing; EtoTalk
    /// toggles the pair on each E press.
    /// </summary>
    public bool e, bre;

    /// <summary>
    /// Static and true from the catch until the dialogue ends, which is what Grito checks before
    /// its shout.
    /// </summary>
    public static bool pego = false;
    public bool para;

    /// <summary>
    /// Both lists are read at index movimentaLista, which runs 0 to 16 and then wraps, so each list
    /// needs at least 17 entries.
    /// </summary>
    public List<GameObject> Lugarlanterna = new List<GameObject>();
    public List<GameObject> Lugarlanterna2 = new List<GameObject>();
    [Header("textão")] 
    public string[] hey;
    private StudioListener Listener;

    private int movimentaLista;
    private float posx;
    bool unaVez = true;
    private float tempo;
    void Start()
    {
        sprite.flipX = true;
        SpriteLuz.flipX = true;
        // The three lines are written into existing slots, so hey must already hold at least three
        // entries from the inspector; aux counts up to its length.
        hey[0] = "O que você está fazendo aqui? PRA SALA AGORA!!";
        hey[1] = "Minha aula já acabou, estou indo embora.";
        hey[2] = "Não quero saber seu mentiroso, PRA SALA AGORA!";
        transform.position = new Vector3(comeca, 0, 0.1f);
        Listener = FindObjectOfType<StudioListener>();
        
    }
    bool aimeuzovido;
    public Animator AnimGuarda;
    void Update()
    {
        if(para)
        {
            EtoTalk();
            AnimGuarda.SetInteger("troca",1);
        }
        if (para == false)
        {
            AnimGuarda.SetInteger("troca",0);
            movimentacao();
        }
        if (Player.parou == false && para == false)
        {
            lanterna();
        }

        Grito();
    }

    public void movimentacao()
    {
        // Walking starts only once Bruno.faloucomBruno is set; before that the guard stands still,
        // but the limit checks and the flashlight keep updating.
        if (Bruno.faloucomBruno)
        {
            transform.Translate(direcao * Time.deltaTime, 0, 0f);
        }

        if (unaVez)
        {
            // The coroutine clears unaVez itself, so only one lamp move is pending at a time. Each
            // waits tempo seconds, which is 0 for the first move and 0.0805 for every later one.
            StartCoroutine(MudaPositionLanterna());
        }
        
        
        // Wrapping before the next coroutine reads the lists keeps the index inside their 17
        // entries.
        if (movimentaLista >= 17)
        {
            movimentaLista = 0;
        }
        
        
        // posicaoA is last frame's x, refreshed at the end of this method. Each limit sets the
        // sprite flip, lado and the sign of direcao together, so facing, lamp and movement change
        // at the same moment.
        if (posicaoA <= limiteE)
        {
            sprite.flipX = true;
            SpriteLuz.flipX = true;
            lado = true;
            direcao = -10;
        }

        if (posicaoA >= limiteD)
        {
            sprite.flipX = false;
            SpriteLuz.flipX = false;
            lado = false;
            direcao = 10;
        }

        posicaoA = transform.position.x;
    }

    public void lanterna()
    {
        // Worked case: with the guard at 20 and the player at 8, distancia is 12, so a guard
        // facing with flipX false catches the player. With flipX true, the player must instead be
        // to the right, with distancia at least -17.
        distancia = posicaoA - Player.posicao;
        if (sprite.flipX == false && distancia <= 17 && posicaoA > Player.posicao)
        {
            estudante.transform.position = new Vector3(estudante.transform.position.x, estudante.transform.position.y,
                0);
            para = true;
            bre = false;
            dialogo.text = " ";
            ctrlDlg.SetActive(true);
            StartCoroutine(Fala());
            // Setting Player.parou stops player movement and, through this class's Update, any
            // further lanterna calls, so a catch fires once.
            Player.parou = true;
            pego = true;
        }

        if (sprite.flipX == true && distancia >= -17 && posicaoA < Player.posicao)
        {
            estudante.transform.position = new Vector3(estudante.transform.position.x, estudante.transform.position.y,
                0);
            para = true;
            bre = false;
            dialogo.text = " ";
            StartCoroutine(Fala());
            ctrlDlg.SetActive(true);
            Player.parou = true;
            pego = true;
        }
    }

    public void EtoTalk()
    {

        // aux reaches hey.Length only after Fala finishes the last line. This E then clears the
        // shared flags, sets the classroom spawn x to -72.2 and reloads the classroom.
        if (Input.GetKeyDown(KeyCode.E) && aux == hey.Length)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            Player.POSICAO = -72.2f;
            RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Batendo_Porta", GetComponent<Transform>().position);
            ctrlDlg.SetActive(false);
            Player.parou = false;
            pego = false;
            para = false;
            // Counts catches; Player.Start loads the GameOver scene once it reaches 3.
            Player.aiai++;
            SceneManager.LoadScene("SalaAula1");
        }
        

        // When a line has finished, E clears the box and types the next line, as long as lines
        // remain.
        if (Input.GetKeyDown(KeyCode.E) && e == true)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            bre = false;
            e = false;
            dialogo.text = " ";
            if (aux < hey.Length)
            {
                StartCoroutine(Fala());
            }
        }
        else if (Input.GetKeyDown(KeyCode.E) && e == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            bre = true;
            e = true;
            dialogo.text = " ";
            dialogo.text = hey[aux];
        }
    }

    IEnumerator Fala()
    {


        if (aux == 0 || aux == 2)
        {
            fotinha.sprite = f2;
        }

        if (aux == 1)
        {
            fotinha.sprite = f1;
            
        }


        // Each non-space character plays a typing sound, and every character waits speed seconds.
        // With speed 0.05, a 10-character line takes about 0.5 s.
        foreach (char c in hey[aux])
        {

            if (c != ' ')
            {
                RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_EscrevendoDialogos", GetComponent<Transform>().position);
            }

            if (bre == true)
            {
                break;
            }

            dialogo.text += c;
            yield return new WaitForSeconds(speed);
        }
        e = true;
        // aux stops at hey.Length, the value EtoTalk waits for before ending the dialogue.
        if (aux < hey.Length)
        {
            aux++;
        }
        
    }

    /// <summary>
    /// Plays a one-off event attached to the guard only while it is patrolling, and releases the
    /// handle right away so FMOD frees it after playback.
    /// </summary>
    void PLAY_FS_GUARDA(string path)
    {
        if (para == false)
        {
            FMOD.Studio.EventInstance instance = RuntimeManager.CreateInstance(path);
            RuntimeManager.AttachInstanceToGameObject(instance, transform, GetComponent<Rigidbody2D>());
            instance.start();
            instance.release();
        }
    }

    IEnumerator MudaPositionLanterna()
    {
        unaVez = false;
        yield return new WaitForSeconds(tempo);
        // When flipX is true the lamp goes 8.7 right of the Lugarlanterna2 point; otherwise it
        // goes 8.7 left of the Lugarlanterna point. Both use the y of Lugarlanterna and z 12.
        if (sprite.flipX)
        {
            luz.transform.position = new Vector3(Lugarlanterna2[movimentaLista].transform.position.x + 8.7f,
                Lugarlanterna[movimentaLista].transform.position.y, 12);
        }

        if (!sprite.flipX)
        {
            luz.transform.position = new Vector3(Lugarlanterna[movimentaLista].transform.position.x - 8.7f,
                Lugarlanterna[movimentaLista].transform.position.y, 12);
        }

        tempo = 0.0805f;
        unaVez = true;
        movimentaLista++;
    }

    public void Grito()
    {
        // aimeuzovido is never reset in this class, so the shout plays at most once per guard
        // instance.
        if (pego == true && aimeuzovido == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Hey",GetComponent<Transform>().position);
            aimeuzovido = true;
        }
    }
}
