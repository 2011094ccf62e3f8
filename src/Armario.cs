/*
 * Lets the player hide in a locker by holding S within 5 units of it, while neither Guarda.pego
 * nor SalaDiretor.pego is set. Pressing S freezes the player and, after a short delay, moves them
 * to z 20.1. Releasing S brings them back to z 0 and unfreezes them. Both the press and the
 * release start telaPreta, which fades the transita image to black and back, and play the door
 * sound held in the PP event instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FMODUnity;
using FMOD.Studio;

public class Armario : MonoBehaviour
{
    public Image transita;
    public Color preto;
    public float speedTransita;
    public bool poskeyUP;
    public float posicaoI;
    
    public float distancia;
    public Text mensagem;
    public bool apaga = true;
    public bool podefade = true;
    public GameObject plaier;
    public GameObject teclaS;
    /// <summary>
    /// Created once in Start, attached to this object each frame the locker is usable, and released
    /// in OnDestroy.
    /// </summary>
    private EventInstance PP;
    void Start()
    {
        posicaoI = transform.position.x;
        PP = RuntimeManager.CreateInstance("event:/JOGO/PP/PP_Abrir_PortaDeArmário");
    }

    void Update()
    {
        if(Guarda.pego == false && SalaDiretor.pego == false)
        {
           pressS(); 
           RuntimeManager.AttachInstanceToGameObject(PP,GetComponent<Transform>(),GetComponent<Rigidbody2D>());
        }
        
    }

    public void pressS()
    {
        // Signed gap, so the range check below covers both sides: any value from -5 to 5 inclusive
        // shows the prompt.
        distancia = posicaoI - Player.posicao;
        if(distancia <= 5  && distancia >= -5)
        {   
            teclaS.SetActive(true);

            mensagem.text = "press S";
            buttom(); 
           
        }
        if(distancia > 5  || distancia < -5)
        {
          teclaS.SetActive(false);

            mensagem.text = " ";
        
        }
        
    }

    public void buttom()
    {
        if(Input.GetKeyDown(KeyCode.S))
        {
            // The fade state is reset here only after a release whose fade has finished (podefade
            // false); otherwise the new telaPreta continues from the current alpha.
            if(podefade == false && poskeyUP == true)
            {
                podefade = true;
                apaga = true;
                preto.a = 0;
                poskeyUP = false;
            }
            StartCoroutine(mandaplayerpralonge());
            StartCoroutine(telaPreta());
            Lock_Play();
        }
        if(Input.GetKeyUp(KeyCode.S))
        {
            StartCoroutine(trazPlayer());
            podefade = true;
            apaga = true;
            preto.a = 0;
            poskeyUP = true;
            StartCoroutine(telaPreta()); 
            // Stopping the instance immediately and then starting it again plays the door sound
            // from the beginning on release.
            Lock_Stop();
            Lock_Play(); 
        }
        
    }
    private void Lock_Play()
    {
        PP.start();
    }
    private void Lock_Stop()
    {
        PP.stop(FMOD.Studio.STOP_MODE.IMMEDIATE);
    }
    void OnDestroy()
    {
        PP.release();
    }

    IEnumerator telaPreta()
    {
        // Applies the current alpha, then every 0.02 s raises it by speedTransita until it reaches
        // 1. It then lowers it until it drops below 0, at which point podefade ends the chain.
        // With speedTransita 0.1, that is about 10 steps up and 11 down.
        transita.color = preto;
        yield return new WaitForSeconds(0.02f);
        if(podefade == true)
        {
            if(preto.a >= 1f)
            {
                apaga = false;
            }
            if(preto.a < 0)
            {
                podefade = false;
            }
            if(apaga == true)
            {
                preto.a += speedTransita;
            }else if(apaga == false)
            {
                preto.a -= speedTransita;
            }
            StartCoroutine(telaPreta());
        }
    }
    IEnumerator mandaplayerpralonge()
    {
        print("pimba");
        Player.parou = true;
        yield return new WaitForSeconds(0.17f);
        // Only z changes and x is set to the locker's own x, so the player does not shift sideways
        // while hidden.
        plaier.transform.position = new Vector3(posicaoI, -1.99f, 20.1f);
    }
    IEnumerator trazPlayer()
    {
        yield return new WaitForSeconds(0.29f);
        plaier.transform.position = new Vector3(posicaoI, -1.99f, 0);
        Player.parou = false;
    }
}
