/*
 * Turns an object into a door that the player opens with E when within distancia and Player.prof
 * is set; it then records what comes next in static fields and loads cenaTroca after a fade. A
 * door between Andar1 and Andar2 counts as a staircase and uses a slower fade with a step sound.
 * Before loading, the door writes Player.POSICAO for the spawn, Guarda.comeca for the guard's
 * start, and QualQuadro and QualCenaVolt. QuadroAvisos reads the last two to pick a notice and the
 * scene to return to. Player.parou is set on E and cleared right after the load call.
 */
using System.Collections;
using FMOD.Studio;
using FMODUnity;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Porta : MonoBehaviour
{

    public int QualoQuadro = -1;
    public Image transita;
    public Color preto;
    public float speedTransita;
    public Text E;
    public GameObject TeclaE;
    
    public static int maisdeum = 0;
    public string cenaTroca;
    public float posTroca;
    public float disc, distancia;
    public string cenaAtual;
    public static int QualQuadro = -1;
    public string QualCenaVoltar = "A";
    public bool eescada, desce, sobee;
    public static string QualCenaVolt;

    private void Start()
    {
    }

    void Update()
    {
        // Absolute x distance to the player, e.g. a player at 3 and a door at 10 gives 7.
        disc = Player.posicao - transform.position.x > 0 ? Player.posicao - transform.position.x : transform.position.x - Player.posicao;

        if (disc <= distancia && Player.prof == true)
        {
            TeclaE.SetActive(true);
            E.text = "Prees E";
            if (Input.GetKeyDown(KeyCode.E) && Player.parou == false)
            {
                // Setting parou first blocks a second press on this or any other door while the
                // fade runs.
                Player.parou = true;
                QualQuadro = QualoQuadro;
                QualCenaVolt = QualCenaVoltar;
                // Floor and notice targets skip the positioned room-door sound.
                if (cenaTroca != "Andar1" && cenaTroca != "Andar2" && cenaTroca != "Aviso1" && cenaTroca != "Aviso2")
                {
                    RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Abrir_PortaDaSala",
                        GetComponent<Transform>().position);
                }

                if (cenaTroca == "Andar1" && cenaAtual == "Andar2")
                {
                    desce = true;
                    eescada = true;
                }
                else if (cenaTroca == "Andar2" && cenaAtual == "Andar1")
                {
                    sobee = true;
                    eescada = true;
                }
                else if (cenaTroca == "Andar2" || cenaTroca == "Andar1")
                {
                    RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Abrir_PortaDaSala");
                }

                Player.POSICAO = posTroca;
                maisdeum++;

                Player.primeiravez = true;

                // The guard in the next scene starts at -50 or 35; other targets keep the previous
                // value.
                if (cenaTroca == "SalaDiretor" || cenaTroca == "SalaAula3")
                {
                    Guarda.comeca = -50f;
                }
                else if (cenaTroca == "SalaProfessor" || cenaTroca == "Biblioteca" ||
                         cenaTroca == "SalaAula2" || cenaTroca == "SalaAula1")
                {
                    Guarda.comeca = 35;
                }

                
                // SalaAula1 fades only after Bruno.faloucomBruno, and stairs take the Escada path
                // instead.
                if (eescada == false && cenaTroca != "SalaAula1")
                {
                    StartCoroutine(telaPreta());
                }
				
				if(cenaTroca == "SalaAula1" && Bruno.faloucomBruno == true){
					StartCoroutine(telaPreta());
				}
				else if (eescada == true)
                {
                    StartCoroutine(Escada());
                    eescada = false;
                }
            }
        }
        else
        {
            E.text = " ";
            TeclaE.SetActive(false);
        }

        // Before Bruno, the classroom door is hidden, and the freeze that its own E press set is
        // released unless the Bruno dialogue is running.
        if (cenaTroca == "SalaAula1" && Bruno.faloucomBruno == false)
        {
            if (Player.parou == true && Bruno.comecoufalar == false && disc <= distancia && Input.GetKeyDown(KeyCode.E))
            {
                Player.parou = false;
            }
            TeclaE.SetActive(false);
        }
    }

    /// <summary>
    /// Each pass adds speedTransita times 0.003 to alpha every 0.01 s. With speedTransita 100 that
    /// is 0.3 per pass, so alpha starting from 0 reaches 1.5 on the fifth pass; the screen then
    /// holds black for 2.1 s.
    /// </summary>
    IEnumerator telaPreta()
    {
        transita.color = preto;


        yield return new WaitForSeconds(0.01f);
        preto.a += speedTransita * 0.003f;
        if (preto.a >= 1.5f)
        {
            
            yield return new WaitForSeconds(2.1f);
            
            
            if (cenaAtual == "SalaDiretor")
            {
                // Leaving the director's room stops its static snore event before the load.
                SalaDiretor.Ronco.stop(STOP_MODE.IMMEDIATE);
            }
            SceneManager.LoadScene(cenaTroca);
            Player.parou = false;
        }
        else
        {
            StartCoroutine(telaPreta());
        }
    }

    /// <summary>
    /// Uses the same chain at half the rate with 0.02 s steps and stops at 1.15. It then plays the
    /// up or down stair sound and waits 3 s before loading.
    /// </summary>
    IEnumerator Escada()
    {
        transita.color = preto;
        yield return new WaitForSeconds(0.02f);
        preto.a += (speedTransita / 2) * 0.003f;
        if (preto.a >= 1.15f)
        {
            if (sobee)
            {
                RuntimeManager.PlayOneShot("event:/JOGO/FS/FS_Tenis_SobeEscada");
            }
            else if (desce)
            {
                RuntimeManager.PlayOneShot("event:/JOGO/FS/FS_Tenis_DesceEscada");
                Debug.Log("AAAAAAAAAAAAAAAAAAAA");
            }
            
            yield return new WaitForSeconds(3f);
            SceneManager.LoadScene(cenaTroca);
            Player.parou = false;
            
        }
        else
        {
            StartCoroutine(Escada());
        }
        
    }
}
