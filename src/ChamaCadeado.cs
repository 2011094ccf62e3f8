/*
 * Each frame it measures the absolute x gap to Player.posicao. Inside ds it shows an E prompt and
 * waits for E; otherwise it blanks the Text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FMODUnity;

/// <summary>
/// Opens the padlock puzzle scene when the player presses E near this object, until
/// DestrancaCadeado.tinta becomes true.
/// </summary>
public class ChamaCadeado : MonoBehaviour
{
    public float distancia;
    public float posicao;
    [Header("Ajustar")]
    public float ds;
    public Text E;
    [Header("dialogo")]
    public float speed;
    void Start()
    {
        posicao = transform.position.x;
        
    }

    void Update()
    {
        preesE();
    }

    
    public void preesE()
    {
        // Absolute x distance; for example, object at 4 and player at 1 give 3.
        distancia = posicao - Player.posicao > 0? posicao - Player.posicao : Player.posicao - posicao ;
        if(DestrancaCadeado.tinta == false && distancia < ds)
        {
            E.text = "E";
            if(Input.GetKeyDown(KeyCode.E))
            {
                RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                SceneManager.LoadScene ("DestrancaCadeado");
            }
        }else
        {
            // This branch also runs once tinta is true, so the prompt stays blank even when the
            // player is close.
            E.text = " ";
        }
    }
    
   

   
   

}
