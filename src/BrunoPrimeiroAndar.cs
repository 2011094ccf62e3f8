using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BrunoPrimeiroAndar : MonoBehaviour
{
    public float distancia;
    public float posicao;
    [Header("Ajustar")]
    public float ds;
    public Text E;

    [Header("dialogo")]
    public GameObject ctrlDlg;
    public Text dialogo;
    public Text nome;
    public string n1, n2;
    public Image fotinha;
    public Sprite f1, f2;

    [Header("Configs")]
    public float speed;
    /// <summary>
    /// Static, so every instance reads and writes the same index.
    /// </summary>
    public static int aux;
    public bool bre, fala, acabou;
    public bool e = true;
    private bool umavez = true;
    [Header("textão")]
    public string[] hey;
    public GameObject teclaEs;

    void Start()
    {
        posicao = transform.position.x;
        hey[0] = "Pegue as coisas e depois volte aqui";
        hey[1] = "Muito obrigado por isso, agora a revolução pode acontecer";
        hey[2] = "Vou indo nessa, logo o pessoal deve estar passando por aqui.";
        hey[3] = "Falou cara.";
    }
    void Update()
    {
        if (Player.animator >= 3 && SalaDiretor.furto == true && umavez == true)
        { aux = 1; umavez = false; }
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
        distancia = posicao - Player.posicao > 0 ? posicao - Player.posicao : Player.posicao - posicao;
        if (distancia < ds)
        {
            teclaEs.SetActive(true);
            E.text = "E";
            if (Input.GetKeyDown(KeyCode.E))
            {
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                fala = true;
                Player.parou = true;
                ctrlDlg.SetActive(true);
                e = false;
                bre = false;
                dialogo.text = " ";
                // Player.prof is set when the talk opens; nothing in this class clears it.
                Player.prof = true;
                StartCoroutine(Fala());

            }
        }
        else
        {
            E.text = " ";
            teclaEs.SetActive(false);
        }

    }
    public void EtoTalk()
    {
        if (Input.GetKeyDown(KeyCode.E) && e == true && hey.Length >= aux)
        {
            FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // aux equals hey.Length only after Fala has typed the last line. Example with four
            // lines: 1 → 2 → 3 → 4, then this branch loads the scene.
            if (aux == hey.Length)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Cutscene2 (final)");
                ctrlDlg.SetActive(false);
                fala = false;

                Player.parou = false;
                return;
            }
            // Before the theft conditions hold, aux stays at 0, so the box closes after the first
            // line.
            if ((aux >= 0 && Player.animator < 3) || (aux >= 0 && SalaDiretor.furto == false))
            {
                Debug.Log("BRUUUUUUUUUUUU");
                ctrlDlg.SetActive(false);
                fala = false;
                Player.parou = false;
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
            FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            bre = true;
            dialogo.text = " ";
            dialogo.text = hey[aux];
        }
    }
    private IEnumerator Fala()
    {
        if (aux == 0 || aux == 1 || aux == 2)
        { fotinha.sprite = f2; nome.text = n2; }
        if (aux == 3)
        { fotinha.sprite = f1; nome.text = n1; }

        foreach (char x in hey[aux])
        {
            if (x != ' ')
            {
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_EscrevendoDialogos", GetComponent<Transform>().position);
            }
            if (bre == true)
            { break; }
            dialogo.text += x;
            yield return new WaitForSeconds(speed);
        }
        e = true;
        // aux stops at hey.Length, which lets the end-of-dialogue check trigger.
        if (aux < hey.Length && Player.animator >= 3 && SalaDiretor.furto == true)
        { aux++; }
    }
}
