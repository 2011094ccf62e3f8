/*
 * Drives a six-question multiple-choice quiz. W and S move a cursor (bolinha) among answer slots
 * in PosicaoBola, and E checks whether the cursor rests on the correct slot. Each frame, Update
 * runs SaiMG2, botao and RespostaCerta in that order, so the cursor has already moved to the
 * current lugar before an answer is checked. Questao selects both the range of slots the cursor
 * may visit and the single slot that counts as correct. A right answer advances Questao and jumps
 * lugar to the first slot of the next range. Finishing question 6 sets the static ajudoualuno flag
 * and returns to SalaAula2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FMODUnity;
public class AjudandoAlunoCod2 : MonoBehaviour
{
    /// <summary>
    /// Answer slots in order. botao and RespostaCerta index up to 24, so the list needs at least 25
    /// entries.
    /// </summary>
    public List<GameObject> PosicaoBola = new List<GameObject>();
    public GameObject bolinha;
    public GameObject Lista2;
    public GameObject Lista3;
    public GameObject bola1;
    public GameObject bola2;
    public GameObject bola3;
    public GameObject Certinho;
    public GameObject Erradinho;
    public GameObject WSS;
    public GameObject EEE;
    public Text Errado;
    /// <summary>
    /// Reset to true at the start of every botao call and cleared by a correct answer during that
    /// frame's check.
    /// </summary>
    bool errou = true;
    int Questao = 1; 
    int min;
    /// <summary>
    /// Replaced by botao on every frame before any key is read, so this starting value is not used
    /// for wrapping.
    /// </summary>
    int max = 3;
    /// <summary>
    /// Static so it survives scene loads. AjudaAluno reads it to hide its prompt, and ComecaJogo
    /// clears it for a new game.
    /// </summary>
    public static bool ajudoualuno;
    /// <summary>
    /// Index into PosicaoBola of the cursor's current slot; it starts at 0, the first slot of
    /// question 1.
    /// </summary>
    int lugar;    

    
    void Start()
    {
        Errado.text = " ";
        bolinha.transform.position = PosicaoBola[0].transform.position;
    }

    
    void Update()
    {
        SaiMG2();
        botao();
        
        RespostaCerta();
    }


    void botao()
    {
        errou = true;
        // Each question has a half-open slot range [min, max). Question 1 uses slots 0-3 and
        // question 2 uses 5-8, then questions 3 to 6 use 9-12, 13-16, 17-20 and 21-24; slot 4
        // belongs to no range.
        if(Questao == 1)
        {
            min = 0;
            max = 4;
        }
        
        if(Questao == 2)
        {
            min = 5;
            max = 9;
        }

        if(Questao == 3)
        {
            min = 9;
            max = 13;
        }
        if(Questao == 4)
        {
            min = 13;
            max = 17;
        }
        if(Questao == 5)
        {
            min = 17;
            max = 21;
        }
        if(Questao == 6)
        {
            min = 21;
            max = 25;
        }
        
        if (Input.GetKeyDown(KeyCode.S))
        {
            StartCoroutine(EscondeWS1());
            lugar++;
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // Wraps downward moves. For example, in question 2, S from slot 8 gives 9, which
            // equals max, so lugar returns to 5.
            if (lugar >= max)
            {
                lugar = min;
            }
            
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            StartCoroutine(EscondeWS1());
            lugar--;
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            // Wraps upward moves the other way. For example, W from slot 5 in question 2 gives 4,
            // which is below min, so lugar lands on slot 8.
            if (lugar < min)
            {
                lugar = max - 1;
            }
            
        }
        // Snapping the cursor every frame keeps it on lugar's slot, including the jump set by a
        // correct answer, which shows on the following frame.
        bolinha.transform.position = PosicaoBola[lugar].transform.position;
    }

    public void SaiMG2()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape sets the player's return x to -70 before going back to the classroom scene.
            Player.POSICAO = -70;
            SceneManager.LoadScene("SalaAula2");
        }
    }



    void RespostaCerta()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {   
            StartCoroutine(EscondeE());
            
            // Unity's Vector3 == compares approximately. A match means the cursor sits on the
            // expected slot; the correct slots are 2, 5, 9, 13, 17 and 24.
            if (Questao == 1 && bolinha.transform.position == PosicaoBola[2].transform.position)
            {
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Correto", GetComponent<Transform>().position);
                Certinho.SetActive(true);
                Errado.text = "Parabéns, você acertou a questão 1";
                // bola1 marks the answered slot on the first page, and question 2 moves it out to
                // (100,100,100) when Lista2 turns the page.
                bola1.transform.position = PosicaoBola[2].transform.position;
                Questao = 2;
                lugar = 5;
                StartCoroutine(ApagaMsg());
                errou = false;
            }
            // These checks run one after another for a single press. The cursor has not yet moved
            // to the new lugar, so one right answer does not also satisfy the next question unless
            // two slots share a position.
            if (Questao == 2 && bolinha.transform.position == PosicaoBola[5].transform.position)
            {
                bola1.transform.position = new Vector3(100, 100, 100);
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Correto", GetComponent<Transform>().position);
                Certinho.SetActive(true);
                Errado.text = "Parabéns, você acertou a questão 2";
                Questao = 3;
                StartCoroutine(ApagaMsg());
                lugar = 9;
                errou = false;
                Lista2.SetActive(true);
                RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_MudaPagina", GetComponent<Transform>().position);
                
            }
            if (Questao == 3 && bolinha.transform.position == PosicaoBola[9].transform.position)
            {
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Correto", GetComponent<Transform>().position);
                Errado.text = "Parabéns, você acertou a questão 3";
                Certinho.SetActive(true);
                bola2.transform.position = PosicaoBola[9].transform.position;
                lugar = 13;
                Questao = 4;
                errou = false;
                StartCoroutine(ApagaMsg());
            }
            if (Questao == 4 && bolinha.transform.position == PosicaoBola[13].transform.position)
            {
                bola2.transform.position = new Vector3(100, 100, 100);
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Correto", GetComponent<Transform>().position);
                Errado.text = "Parabéns, você acertou a questão 4";
                Certinho.SetActive(true);
                StartCoroutine(ApagaMsg());
                Questao = 5;
                lugar = 17;
                errou = false;
                Lista3.SetActive(true);
                RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_MudaPagina", GetComponent<Transform>().position); 
            }
            if (Questao == 5 && bolinha.transform.position == PosicaoBola[17].transform.position)
            {
                // bola2, moved away at question 4, is reused here to mark slot 17 on the third
                // page.
                bola2.transform.position = PosicaoBola[17].transform.position;
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Correto", GetComponent<Transform>().position);
                Errado.text = "Parabéns, você acertou a questão 5";
                Certinho.SetActive(true);
                StartCoroutine(ApagaMsg());
                Questao = 6;
                lugar =  21;
                errou = false;
            }
            // The else belongs only to this question 6 check; earlier questions rely on
            // errou to skip the error message.
            if (Questao == 6 && bolinha.transform.position == PosicaoBola[24].transform.position)
            {
                bola3.transform.position = PosicaoBola[24].transform.position;
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Correto", GetComponent<Transform>().position);
                errou = false;
                Certinho.SetActive(true);
                StartCoroutine(ApagaMsg());
                StartCoroutine(Fim());
            }
            else if(errou == true)
            {
                Certinho.SetActive(false);
                Erradinho.SetActive(true);
                Errado.text = "Você errou, tente novamente";
                RuntimeManager.PlayOneShot("event:/JOGO/DX/DX_Erro", GetComponent<Transform>().position);
            }
            // Every E press schedules the feedback to clear after 1 s. Correct answers also start
            // their own ApagaMsg, so two clears can overlap.
            StartCoroutine(ApagaMsg());
        }
    }

    IEnumerator EscondeWS1()
    {
        // Hides the W/S hint 4 s after a move key press; each press starts its own timer.
        yield return new WaitForSeconds(4.0f);
        WSS.SetActive(false);
    }

    IEnumerator EscondeE()
    {
        yield return new WaitForSeconds(4.0f);
        EEE.SetActive(false);
    }
    IEnumerator Fim()
    {
        // The guard keeps a repeated completion from incrementing Player.animator a second time.
        if(ajudoualuno == false)
        {
            Player.animator++;
        }
        ajudoualuno = true;
        Errado.text = "Parabéns, você acertou tudo";
        yield return new WaitForSeconds(2f);
        // LoadScene takes effect at the end of the frame, so the sound call after it still runs.
        SceneManager.LoadScene("SalaAula2");
        RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Pegando_BaldeDeTinta", GetComponent<Transform>().position);
    }

    IEnumerator ApagaMsg()
    {  
        yield return new WaitForSeconds(1f);
        Erradinho.SetActive(false);
        Certinho.SetActive(false);
        Errado.text = " ";
    }
}
