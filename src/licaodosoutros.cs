/*
 * Runs a three-question multiple-choice quiz. W and S move the choice among 1–3 with wrap-around,
 * and E submits it. geracao rewrites the question texts and the right and wrong indices every
 * frame from questao. A right answer locks input through trava and, one second later, proxima
 * moves to the next question. At questao 4 the texts are cleared and SalaAula2 loads after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class licaodosoutros : MonoBehaviour
{
    public int alternativa = 1;
    public int questao = 1;
    /// <summary>
    /// trava 1 blocks all input in setas. marcaC 1 lets marca move the cursor, and it is first set
    /// by a W or S press, so the cursor stays put until then.
    /// </summary>
    public int escolha, acerto, erro1, erro2, trava, marcaC, tent;
    public Text mensagem, lA, lB, lC, pergunta;
    void Start()
    {
        mensagem.text = "Vamos fazer isso...";
    }

    void Update()
    {
        setas();
        marca();
        geracao();
    }
    public void setas()
    {
        if(trava == 0)
        {
            if (Input.GetKeyDown(KeyCode.S))
            {
                alternativa++;
                marcaC = 1;
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            }
            if (Input.GetKeyDown(KeyCode.W))
            {
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                alternativa--;
                marcaC = 1;
            }
            // Wrap example: W from choice 1 gives 0, which becomes 3.
            if (alternativa == 0)
            { alternativa = 3; }
            if (alternativa == 4)
            { alternativa = 1; }
            // escolha marks a submission that the checks below consume in the same frame.
            if (Input.GetKeyDown(KeyCode.E))
            {
                escolha = 1;
                tent++;
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            }
            // Locking trava keeps further presses from counting during the one-second wait.
            if (alternativa == acerto && escolha == 1)
            {
                mensagem.text = "Proxíma!";
                escolha = 0;
                trava = 1;
                StartCoroutine(proxima());
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Correto", GetComponent<Transform>().position);
            }
            // For each question, acerto, erro1 and erro2 together cover 1–3, so one of the two
            // checks consumes every submission.
            if (alternativa == erro1 && escolha == 1 || alternativa == erro2 && escolha == 1)
            {
                // tent counts every E press, right or wrong. From the third press on it goes back
                // to 1, so the two messages keep alternating: 1, 2, 1, 2...
                if (tent >= 3)
                { tent = 1; }
                if (tent == 1)
                { mensagem.text = "Acho que tem alguma coisa errada..."; FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Erro", GetComponent<Transform>().position); }
                if (tent == 2)
                { mensagem.text = "Algo de errado não está certo..."; FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Erro", GetComponent<Transform>().position); }
                escolha = 0;
            }
        }
    }
    public void marca()
    {
        if (marcaC == 1)
        {
            if (alternativa == 1)
            { transform.position = new Vector3(-3.2f, 0.81f, 95f);}
            if (alternativa == 2)
            { transform.position = new Vector3(-3.2f, -0.9f, 95f);}
            if (alternativa == 3)
            { transform.position = new Vector3(-3.2f, -2.56f, 95f);}
        }
    }
    public void geracao()
    {
        if (questao == 1)
        {
            pergunta.text = "É um país da Europa...";
            lA.text = "A) Não sei...";
            lB.text = "B) Madagascar...";
            lC.text = "C) Itália...";
            acerto = 3;
            erro1 = 1;
            erro2 = 2;
            
        }
        if (questao == 2)
        {
            pergunta.text = "Não é uma massa italiana...";
            lA.text = "A) Não sei...";
            lB.text = "B) Willian...";
            lC.text = "C) Macarrão...";
            acerto = 2;
            erro1 = 1;
            erro2 = 3;
        }
        if (questao == 3)
        {
            pergunta.text = "O sentido da vida...";
            lA.text = "A) Não sei...";
            lB.text = "B) (Texto que parece estar em russo)";
            lC.text = "C) Alguma coisa ai";
            acerto = 1;
            erro1 = 2;
            erro2 = 3;
        }
        // Because geracao runs every frame, this branch starts another Acabou each frame until the
        // first one finishes its wait and loads SalaAula2.
        if (questao == 4)
        {
            pergunta.text = "Terminamos...";
            lA.text = " ";
            lB.text = " ";
            lC.text = " ";
            trava = 1;
            marcaC = 0;
            StartCoroutine(Acabou());
        }
    }
    private IEnumerator proxima()
    {
        yield return new WaitForSeconds(1f);
        questao++;
        mensagem.text = " ";
        // Input reopens for the next question. alternativa is not reset, so the cursor stays on
        // the previous choice.
        trava = 0;
    }
    private IEnumerator Acabou()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("SalaAula2");
    }
}
