/*
 * Runs a teacher's scolding conversation, typed letter by letter, that starts when the player
 * presses E near the teacher. Update sends input to preesE until a conversation opens and to
 * EtoTalk while it is open. Both start the fala1 coroutine, which types hey[aux], sets e when done
 * and advances the static aux up to the last index. Because aux is static, the position in the
 * dialogue carries over between scene loads until ComecaJogo resets it to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;
using FMOD.Studio;

public class ProfessorSala1 : MonoBehaviour
{
    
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
    /// Capped at hey.Length - 1 by fala1, so hey[aux] stays in range.
    /// </summary>
    public static int aux;
    public bool bre;
    public bool fala;
    public bool acabou;

    [Header("textão")]
    public string[] hey;

    public GameObject TEeclaE;

   
    

    void Start()
    {

        // Entering the scene clears the shared freeze and caught flags.
        Player.parou = false;
        Guarda.pego = false;
        posicao = transform.position.x;
        hey[0] = "Você é muito corajoso de dormir na minha aula!";
        hey[1] = "Me desculpe senhor, não irá se repetir!";
        hey[2] = "Chamarei teus pais, tenho certeza que eles me apoiarão em qualquer punição.";
        hey[3] = "Me desculpe, por favor senhor!";
        hey[4] = "Pensarei no seu caso, agora vá para casa!";
        hey[5] = "Você está encrencado, melhor ir para casa!";
    }
    // Update is called once per frame
    void Update()
    {

        Debug.Log("Player parou " + Player.parou);
        Debug.Log("Tempooo " + Time.timeScale);
        Debug.Log("Player parou " + Guarda.pego);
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
        distancia = posicao - Player.posicao > 0? posicao - Player.posicao : Player.posicao - posicao ;
        if(distancia < ds)
        {
            TEeclaE.SetActive(true);
            E.text = "E";

            if(Input.GetKeyDown(KeyCode.E))
            {
                // Starting a talk freezes the player, and the final E press in EtoTalk releases
                // them.
                RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                fala = true;
                Player.parou = true;
                ctrlDlg.SetActive(true);
                e = false;
                bre = false;
                dialogo.text = " ";
                // Sets the shared Player.prof flag; nothing in this class clears it.
                Player.prof = true;
               StartCoroutine(fala1());
            }
        }else
        {
            TEeclaE.SetActive(false);
            E.text = " ";
        }
    }
    

    public void EtoTalk()
    {
        if(Input.GetKeyDown(KeyCode.E) && e == true && aux <= hey.Length)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // With six lines, the press after hey[4] finishes closes the talk, so hey[5] is not
            // typed the first time. Later talks type only hey[5], since aux stays at 5.
            if (aux == hey.Length -1)
            {
                ctrlDlg.SetActive(false);
                fala = false;
                Player.parou = false;
            }else
            {
                e = false;
                bre = false;
                dialogo.text = " ";
            StartCoroutine(fala1());
            }
        }
        
        else if(Input.GetKeyDown(KeyCode.E) && e == false)
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // Shows the whole line at once. On its next step fala1 sees bre, stops typing, and
            // still sets e.
            bre = true;
            dialogo.text = " ";
            dialogo.text = hey[aux];
        }
        
    }

    IEnumerator fala1()
    {
        // Index 5 uses the same f2/n2 speaker as 0, 2 and 4.
        if(aux == 0 || aux == 2 || aux == 4 || aux == 5)
        {
            fotinha.sprite = f2;
            nome.text = n2;
        }
        if(aux == 1 || aux == 3)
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
                if(bre == true)
                {
                    break;
                }
                
                dialogo.text += letter;

                yield return new WaitForSeconds(speed);
            }
        

        e = true; 
        // Stopping at the last index makes later conversations replay hey[5] instead of running
        // past the array.
        if(aux < hey.Length - 1)
        {aux++;}
        
    }


   
    

  
}
