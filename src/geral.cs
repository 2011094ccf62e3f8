/*
 * Runs a stealth minigame. A and D move the player unless crouched or caught. Holding S near the
 * desk (within 5) or books (within 2) crouches, and the books snap the player to a hiding spot. E
 * within 1 of the painting, while standing, hides it and sets furto. Coming near the desk or books
 * starts the virando coroutine, which counts time down once per second and flips the director's
 * facing each time the count runs out. Standing while the director faces the player sets pego and
 * freezes movement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class geral : MonoBehaviour
{
    public float speed = 5f;
    public int time = 10;
    /// <summary>
    /// auxT parity sets vira: even means the director faces the player.
    /// </summary>
    public int aux = 10, auxT = 1;
    public GameObject player;
    public GameObject diretor;
    public GameObject quadro;
    public GameObject mesa;
    public GameObject livros;
    public float Pp, Pq, Pl, Pm, Dpm, Dpl, Dpq;
    public int rand;
    public Text E;
    public Text tempo;
    /// <summary>
    /// contador is true when no virando coroutine is waiting, so only one countdown runs at a time.
    /// </summary>
    public bool abaixado, furto, vira, pego, contador = true, startContador;
    public bool esc;
    void Start()
    {
        // The int overload of Random.Range excludes its maximum, so this gives 3, 4 or 5.
        rand = Random.Range(3, 6);
        time = rand;
        diretor.transform.position = new Vector3(6,-1,1);
    }
    void Update()
    {
        move();
        preesE();
        direto();
        Pego();
        // A timeScale of 0 also halts WaitForSeconds, freezing the countdown, while Update keeps
        // running so Escape can unpause.
        if (Input.GetKeyDown(KeyCode.Escape) && esc == false)
        { esc = true; Time.timeScale = 0; }
        else if (Input.GetKeyDown(KeyCode.Escape) && esc == true)
        { esc = false; Time.timeScale = 1; }
        
    }
    public void move()
    {
        if(pego == false)
        {
            if (Input.GetKey(KeyCode.D) && abaixado == false)
            { player.transform.Translate(Vector2.right * speed * Time.deltaTime); }
            if (Input.GetKey(KeyCode.A) && abaixado == false)
            { player.transform.Translate(Vector2.left * speed * Time.deltaTime); }
            Pp = player.transform.position.x;
            Pm = mesa.transform.position.x;
            Pl = livros.transform.position.x;
            Dpl = Pp - Pl >= 0 ? Pp - Pl : Pl - Pp;
            Dpm = Pp - Pm >= 0 ? Pp - Pm : Pm - Pp;
            if (Dpl <= 2 || Dpm <= 5)
            {
                startContador = true;
                if (Input.GetKey(KeyCode.S) && abaixado == false)
                {
                    // Crouching lowers the player by 2 units; releasing S raises them by 2 from
                    // wherever they are.
                    player.transform.Translate(0, -2, 0);
                    abaixado = true;
                    if (Dpl <= 2)
                    {
                        // Near the books, the crouch snaps the player to a fixed hiding position.
                        player.transform.position = new Vector3(-5, -4.31f, -1);
                    }
                }
            }
            if (Input.GetKeyUp(KeyCode.S) && abaixado == true)
            { player.transform.Translate(0, 2, 0); abaixado = false; }
        }
    }
    public void preesE()
    {
        if(furto == false)
        {
            Pp = player.transform.position.x;
            Pq = quadro.transform.position.x;
            Dpq = Pp - Pq >= 0 ? Pp - Pq : Pq - Pp;
            if (Dpq < 1 && abaixado == false)
            {
                E.text = "Prees E...";
                if (Input.GetKeyDown(KeyCode.E))
                { quadro.SetActive(false); furto = true; }
            }
            else
            { E.text = " "; }
        }
        else
        { E.text = " "; }
    }
    public void direto()
    {
        tempo.text = "virando em " + time.ToString();
        if (startContador == true)
        {
            if (contador == true)
            { StartCoroutine(virando()); }
            // vira only changes the director's z between −2 and 1, bringing it in front of or
            // behind other sprites.
            if (vira == true)
            { diretor.transform.position = new Vector3(6, -1, -2); }
            if (vira == false)
            { diretor.transform.position = new Vector3(6, -1, 1); }
        }
    }
    public void Pego()
    {
        // Once pego is set, move ignores input; this class never clears it.
        if(vira == true && abaixado == false)
        { pego = true; }
    }
    private IEnumerator virando()
    {
        contador = false;
        yield return new WaitForSeconds(1f);
        time--;
        // Example: time 3 reaches 0 after three ticks. A new count of 5 or 6 is drawn, and auxT
        // goes from 1 to 2, so vira becomes true.
        if (time == 0)
        {
            rand = Random.Range(5, 7);
            time = rand;
            auxT++;
        }
        if (auxT % 2 == 0)
        { vira = true; }
        if (auxT % 2 == 1)
        { vira = false;}
        contador = true;
    }
}
