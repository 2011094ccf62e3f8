/*
 * Runs a conversation with a classmate NPC that starts when the player presses E nearby, and then
 * hands off to the help-the-student mini-game scene. Update sends input to preesE while no
 * conversation is open and to EtoTalk once one is. Both start the proximo coroutine, which types
 * hey[aux] one letter at a time and then advances aux. The flags e and bre carry state between
 * EtoTalk and the running coroutine: e means the current line has finished typing, and bre asks
 * the coroutine to stop typing. Once the mini-game's static ajudoualuno flag is set, the prompt no
 * longer appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;
using UnityEngine.SceneManagement;

public class AjudaAluno : MonoBehaviour
{
    
    /// <summary>
    /// Absolute horizontal gap to the player, recomputed every frame in preesE.
    /// </summary>
    public float distancia;
    public float posicao;
    [Header("Ajustar")]
    public float ds;
    public Text E;
    [Header("dialogo")]
    public bool e = true;
    public GameObject ctrlDlg;
    public Text dialogo;
    public Text nome;
    public string n1;
    public string n2;
    public Image fotinha;
    public Sprite f1;
    public Sprite f2;
    [Header("Configs")]
    public float speed;
    /// <summary>
    /// Index of the next line of hey to type. It advances only when proximo finishes or cuts short
    /// a line, and nothing in this class resets it.
    /// </summary>
    public int aux;
    /// <summary>
    /// Set by EtoTalk to end the typing loop early; proximo checks it before adding each letter.
    /// </summary>
    public bool bre;
    public bool fala;
    public bool task;
    [Header("textão")]
    public string[] hey;
    public GameObject TeclinhaE;
    

    
    
    void Start()
    {
        posicao = transform.position.x;
        // Start overwrites the first seven entries, so hey must hold at least seven elements or
        // these assignments throw.
        hey[0] = "Iae cara, tranquilo? Por que você ainda está aqui?";
        hey[1] = "Iae mano, só na paz! Acabei dormindo na aula e perdi o horário. E por que você está aqui?";
        hey[2] = "A professora Maria não gostou da minha prova e me mandou fazê-la de novo, você pode me ajudar?";
        hey[3] = "Nossa, ela é muito dura mesmo. Se você me der um pouco de tinta, posso te ajudar.";
        hey[4] = "Eu aceito, se você acertar tudo te darei um pote!";
        hey[5] = "Certo, me mostra a prova aí";
        hey[6] = "Obrigado pela ajuda";
    }
    // Update is called once per frame
    void Update()
    {
        if(fala == false)
        {
            preesE();
        }else if(fala == true)
        {
            EtoTalk();
        }
    }

    public void preesE()
    {
        // Absolute difference of the x positions. For example, NPC at 10 and player at 13.5 give
        // 3.5, and the prompt shows only while this is below ds.
        distancia = posicao - Player.posicao > 0? posicao - Player.posicao : Player.posicao - posicao ;
        if(distancia < ds && !AjudandoAlunoCod2.ajudoualuno)
        {
            E.text = "E";
            TeclinhaE.SetActive(true);
            if(Input.GetKeyDown(KeyCode.E))
            {
                // Freezing the player through the shared Player.parou flag holds them in place for
                // the whole conversation; InicioTask clears it.
                Player.parou = true;
                RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                fala = true;
                ctrlDlg.SetActive(true);
                e = false;
                bre = false;
                dialogo.text = " ";
                StartCoroutine(proximo());
            }
        }else
        {
            TeclinhaE.SetActive(false);
            E.text = " ";
        }
    }

    public void EtoTalk()
    {
        if(Input.GetKeyDown(KeyCode.E) && e == true && aux <= hey.Length)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // With seven lines, aux reaches 6 after index 5 has been typed, so this press leaves
            // for the mini-game instead of typing the last entry.
            if (aux == hey.Length - 1)
            {
                StartCoroutine(InicioTask());
                ctrlDlg.SetActive(false);
                fala = false;
            }else
            {
                e = false;
                bre = false;
                dialogo.text = " ";
                StartCoroutine(proximo());
            }
            

            if(aux == hey.Length - 1)
            {
                ctrlDlg.SetActive(false);
                E.text = " ";
            }
            
        }
        else if(Input.GetKeyDown(KeyCode.E) && e == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // An E press mid-line shows the whole line at once. On its next step the coroutine
            // sees bre and stops, and it still sets e and advances aux.
            bre = true;
            dialogo.text = " ";
            dialogo.text = hey[aux];
        }
        
    }

    IEnumerator proximo()
    {

        // Indices 0, 2 and 4 show the f2/n2 speaker and 1, 3 and 5 show f1/n1; any higher index
        // keeps whichever speaker was set last.
        if(aux == 0 || aux == 2 || aux == 4)
        {
            fotinha.sprite = f2;
            nome.text = n2;
        }
        if(aux == 1 || aux == 3 || aux == 5)
        {
            fotinha.sprite = f1;
            nome.text = n1;
        }
            foreach (char letter in hey[aux])
            {
                if (letter != ' ')
                {
                    // A typing click plays for each non-space character, including the one checked
                    // just before a bre break.
                    RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_EscrevendoDialogos", GetComponent<Transform>().position);
                }
                if(bre == true)
                {
                    break;
                }
                
                dialogo.text += letter;

                yield return new WaitForSeconds(speed);
            }
            

            e = true;    
            aux++;
        

        
    }

    IEnumerator InicioTask()
    {
        yield return new WaitForSeconds(0.3f);
        Player.parou = false;
        // Copies the player's current x into Player.POSICAO before loading the mini-game.
        // LoadScene takes effect only at the end of the frame, so the sound call after it still
        // runs.
        Player.POSICAO = Player.posicao;
        SceneManager.LoadScene("AjudaAluno");
        RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Pegar_Papel", GetComponent<Transform>().position);
    }


   
    

  
}
