/*
 * Drives a four-wheel combination lock. W and S choose the wheel (Sy), A and D turn its digit down
 * or up within 0 to 9 with wrap-around, and every frame this object is placed beside the chosen
 * wheel while the wheel sprites follow the digits. gg compares the digits with a fixed combination
 * each frame. A match sets the static tinta, which stops key input, and gg2 then plays the opening
 * sequence once and loads SalaProfessor. Escape leaves for the same scene at any time, with
 * Player.POSICAO set to 41.
 */
using FMODUnity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DestrancaCadeado : MonoBehaviour
{
    /// <summary>
    /// Selected wheel, 1 to 4; W raises it and S lowers it, wrapping between 1 and 4.
    /// </summary>
    public int Sy = 4;
    public int Sn1; //0-9
    public int Sn2; //0-9
    public int Sn3; //0-9
    public int Sn4; //0-9

    public Text S1;
    public Text S2;
    public Text S3;
    public Text S4;

    public Text mensagem;

    /// <summary>
    /// Static, so once the lock has opened it stays open across scene loads and the digit keys are
    /// no longer read.
    /// </summary>
    public static bool tinta;
    public static bool olhousenha;

    public GameObject CadeadoAberto;
    public GameObject ArmarioAberto;
    public GameObject Fita;
    public GameObject seta2;
    public GameObject TeclaWS;
    public GameObject TeclaAD;
    public GameObject coli;

    public List<Sprite> Numeros = new List<Sprite>();
    public List<GameObject> Imgtroca = new List<GameObject>();
    /// <summary>
    /// Stops the wheel images from being shifted more than once per scene instance; aimeuzovido
    /// lets gg2 start the exit sequence only once.
    /// </summary>
    bool umavez = true;
    bool aimeuzovido = false;
    public SpriteRenderer SpriteR1;
    public SpriteRenderer SpriteR2;
    public SpriteRenderer SpriteR3;
    public SpriteRenderer SpriteR4;
    /// <summary>
    /// Static guard, so the point toward the ending is given only the first time the lock opens.
    /// </summary>
    public static bool jafezarmario;
    // Start is called before the first frame update
    void Start()
    {
        // coli is shown only when olhousenha is set.
        if (olhousenha)
        {
            coli.SetActive(true);
        }
        else if (olhousenha == false)
        {
            coli.SetActive(false);
        }
        CadeadoAberto.SetActive(false);
        // Imgtroca needs at least four entries, each with a SpriteRenderer.
        SpriteR1 = Imgtroca[0].gameObject.GetComponent<SpriteRenderer>();
        SpriteR2 = Imgtroca[1].gameObject.GetComponent<SpriteRenderer>();
        SpriteR3 = Imgtroca[2].gameObject.GetComponent<SpriteRenderer>();
        SpriteR4 = Imgtroca[3].gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tinta == false)
        {
            buttom();
            seta();
            numeros();
        }
        gg();
        gg2();
        SaiMG();
        // The order is reversed: Imgtroca[0] shows Sn4 and Imgtroca[3] shows Sn1. The Sn values
        // index Numeros directly, so it must hold ten sprites, one for each digit.
        SpriteR1.sprite = Numeros[Sn4];
        SpriteR2.sprite = Numeros[Sn3];
        SpriteR3.sprite = Numeros[Sn2];
        SpriteR4.sprite = Numeros[Sn1];
    }
    public void SaiMG()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Player.POSICAO = 41.0f;
            SceneManager.LoadScene("SalaProfessor");
        }
    }
    public void buttom()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Each A or D press starts its own 4-second timer to hide the A/D hint, so the hint
            // goes away 4 s after the first press.
            StartCoroutine(EscondeAD());
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_CadeadoMudando", GetComponent<Transform>().position);
            switch (Sy)
            {
                case 4:
                    // Example: with Sn4 at 0, A gives -1, which wraps to 9; with Sn4 at 9, D gives
                    // 10, which wraps to 0. The other wheels wrap the same way.
                    Sn4 -= 1;
                    if (Sn4 == -1)
                    {
                        Sn4 = 9;
                    }
                    break;
                case 3:
                    Sn3 -= 1;
                    if (Sn3 == -1)
                    {
                        Sn3 = 9;
                    }

                    break;
                case 2:
                    Sn2 -= 1;
                    if (Sn2 == -1)
                    {
                        Sn2 = 9;
                    }
                    break;
                case 1:
                    Sn1 -= 1;
                    if (Sn1 == -1)
                    {
                        Sn1 = 9;
                    }
                    break;
            }
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            StartCoroutine(EscondeAD());
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_CadeadoMudando", GetComponent<Transform>().position);
            switch (Sy)
            {
                case 4:
                    Sn4 += 1;
                    if (Sn4 == 10)
                    {
                        Sn4 = 0;
                    }
                    break;
                case 3:
                    Sn3 += 1;
                    if (Sn3 == 10)
                    {
                        Sn3 = 0;
                    }

                    break;
                case 2:
                    Sn2 += 1;
                    if (Sn2 == 10)
                    {
                        Sn2 = 0;
                    }
                    break;
                case 1:
                    Sn1 += 1;
                    if (Sn1 == 10)
                    {
                        Sn1 = 0;
                    }
                    break;
            }
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            StartCoroutine(EscondeWS());
            Sy = Sy + 1;
            // Example: Sy 4 plus W gives 5, which wraps to wheel 1; S at wheel 1 gives 0, which
            // wraps to 4.
            if (Sy == 5)
            {
                Sy = 1;
            }
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            StartCoroutine(EscondeWS());    
            Sy = Sy - 1;
            if (Sy == 0)
            {
                Sy = 4;
            }
        }
    }
    public void seta()
    {
        // Places this object beside the selected wheel, from wheel 4 at the top (y -0.55) down to
        // wheel 1 (y -3.35).
        switch (Sy)
        {
            case 4:
                transform.position = new Vector2(4.4f, -0.55f);
                break;
            case 3:
                transform.position = new Vector2(4.4f, -1.45f);
                break;
            case 2:
                transform.position = new Vector2(4.4f, -2.35f);
                break;
            case 1:
                transform.position = new Vector2(4.4f, -3.35f);
                break;
        }
    }
    public void numeros()
    {
        // Only the selected wheel's Text is refreshed; the other Texts keep the value they had
        // when last selected.
        switch (Sy)
        {
            case 4:
                S4.text = Sn4.ToString();
                break;
            case 3:
                S3.text = Sn3.ToString();
                break;
            case 2:
                S2.text = Sn2.ToString();
                break;
            case 1:
                S1.text = Sn1.ToString();
                break;
        }
    }

    public void gg()
    {
        // Checked every frame, even after tinta is set; while the digits differ, the message keeps
        // showing the failure text.
        if (Sn4 == 1 && Sn3 == 9 && Sn2 == 6 && Sn1 == 8)
        {
            coli.SetActive(false);
            if (!jafezarmario)
            {
                Player.animator += 1;   //valendo um ponto para a final
            }
            jafezarmario = true;
            if (umavez == true)
            {
                    // Lowers all four wheel images by 0.65, once.
                    for (int a = 0; a < 4; a++)
                    {
                        Imgtroca[a].transform.position = new Vector3 (Imgtroca[a].transform.position.x, Imgtroca[a].transform.position.y-0.65f, Imgtroca[a].transform.position.z);

                    }
                    umavez = false;
            }
            seta2.SetActive(false);
            mensagem.text = "Abriu!!!";
            // From the next frame on, Update skips the key handlers, and gg2 starts the exit
            // sequence.
            tinta = true;
        }
        else
        {
            mensagem.text = "Isso não esta certo...";
        }
    }
    public void gg2()
    {
        if (tinta == true && aimeuzovido == false)
        {
            StartCoroutine(VoltarParaASala());
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_CadeadoAbrindo", GetComponent<Transform>().position);
            aimeuzovido = true;

        }
    }
    IEnumerator EscondeWS()
    {
        yield return new WaitForSeconds(4.0f);
        TeclaWS.SetActive(false);
    }

    IEnumerator EscondeAD()
    {
        yield return new WaitForSeconds(4.0f);
        TeclaAD.SetActive(false);
    }

    /// <summary>
    /// Shows the open padlock, then the open locker with the tape, then hides the tape and plays
    /// the pickup sound, one second apart, before returning to SalaProfessor with Player.POSICAO
    /// set to 41.
    /// </summary>
    IEnumerator VoltarParaASala() // posição, cenario
    {
        CadeadoAberto.SetActive(true);
        yield return new WaitForSeconds(1.0f);

        ArmarioAberto.SetActive(true);
        Fita.SetActive(true);
        yield return new WaitForSeconds(1.0f);

        Fita.SetActive(false);
        RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Pegando_Fita", GetComponent<Transform>().position);
        yield return new WaitForSeconds(1.0f);
        Player.POSICAO = 41.0f;
        SceneManager.LoadScene("SalaProfessor");
    }
}
