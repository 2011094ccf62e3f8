/*
 * Drives the player character: walking with A and D inside the camera limits, crouching when
 * SalaDiretor asks, and the Escape pause menu. Much of the game's shared state lives in its static
 * fields, which other scripts set before a scene load and Start reads: POSICAO as the spawn x,
 * animator as the controller index, and aiai as the catch count. Awake starts a fade from black.
 * Update moves the player, then handles the M shortcut and the pause. Pausing freezes
 * Time.timeScale and fills a checklist from the status flags of other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using FMODUnity;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    //inteiro
    public static float POSICAO = 0;
    /// <summary>
    /// Counts catches. The pause screen indexes SpritesCoracao with it, so that list needs more
    /// entries than its highest value, and reaching 3 loads GameOver.
    /// </summary>
    public static int aiai = 0;

    //float
    public Image transita;
    public Color preto;
    public float speedTransita;
    public float speed;

    //GameObjet
    public GameObject Ganhamo;
    /// <summary>
    /// Shared freeze flag: while true, this class stops walking, the guard stops checking, and
    /// doors ignore E.
    /// </summary>
    public static bool parou = false;
    public static bool prof = false;
    public static bool diretor = false;
    public static bool primeiravez = true;
    /// <summary>
    /// This frame's x, published for the guard, the doors and their distance checks.
    /// </summary>
    public static float posicao;
    public List<Sprite> SpritesCoracao = new List<Sprite>();

    //SpriteRender
    public SpriteRenderer Mudar;
    public Animator animacao;
    public static bool Jajogou = false;
    public static bool firttime = true;
    
    public static int animator = 0;
    public SpriteRenderer RenderCora;
    public SpriteRenderer Feitonao;
    

    [SerializeField]
    Color Verde;
    
    
    
    
    
    public GameObject CoisasFeitas;
    public GameObject ConfirmaVoltaMenu;
    public GameObject PreBruno;
    public GameObject PosBruno;
    public GameObject Cfg;
    /// <summary>
    /// Selects the pause layout: 0 always shows the checklist, and 1 adds the panels that depend on
    /// Bruno.
    /// </summary>
    public int Intparapause;
    public bool escativado;
    public static bool confirmaMenu;
    public static bool chamacfg;
    public static float achoqueeisso;
    public SpriteRenderer Livros;
    public SpriteRenderer Quadro;
    public SpriteRenderer Cadeado; 
    public SpriteRenderer Prova;
    public Sprite SpriteNaoLivros, SpriteNaoQuadro, SpriteNaoCadeado, SpriteNaoProva ,SpriteSimLivros, SpriteSimQuadro, SpriteSimCadeado, SpriteSimProva;
    
    void Start()
    {
        // Set on every start; this is the flag that lets the opening cutscene show its skip
        // prompt.
        Jajogou = true;

        // Builds a resource name such as "Jogador0" for animator 0; the as-cast yields null if the
        // asset is missing or is not a controller.
        animacao.runtimeAnimatorController = Resources.Load("Jogador" + animator.ToString()) as RuntimeAnimatorController;
        transform.position = new Vector3(POSICAO, -1.9f, 0);
        // SceneManager.LoadScene completes on a later frame, so the rest of Start still runs
        // before GameOver replaces the scene.
        if(aiai == 3)
        {
            Debug.Log("ACABOUUUUU");
            SceneManager.LoadScene("GameOver");
            Ganhamo.SetActive(true);
        }
    }

    private void Awake()
    {
        // The fade starts fully opaque, and telaPreta lowers the alpha from there.
        preto.a = 1;
        StartCoroutine(telaPreta());
    }

    void Update()
    {
        // Walking needs the freeze off and no crouch. Crouching takes priority over the freeze,
        // and otherwise the idle animation plays.
        if (parou == false && SalaDiretor.agaixa == false)
        {
            movimentacao();
        }
        else if (SalaDiretor.agaixa == true)
        {
            prabaixo();
        }
        else
        {
            animacao.SetInteger("troca", 0);
        }

        // Not while paused, or the new scene would start with time frozen.
        if (Input.GetKeyDown(KeyCode.M) && escativado == false)
        {
            SceneManager.LoadScene("SalaAula1");
        }

        //chamar a porra do puse

        pause();
    }
    public void movimentacao()
    {
        // Limits are the camera limits widened by ajuste and are tested against last frame's
        // posicao, so a single step can pass the limit slightly.
        if (Input.GetKey(KeyCode.D) && posicao < Camerazinha.limiteD + Camerazinha.ajuste)
        {
            animacao.SetInteger("troca", 2);
            transform.Translate(speed * Time.deltaTime, 0, 0);
            Mudar.flipX = false;
        }

        if (Input.GetKey(KeyCode.A) && posicao > Camerazinha.limiteE - Camerazinha.ajuste)
        {
            animacao.SetInteger("troca", 2);
            transform.Translate(-speed * Time.deltaTime, 0, 0);
            Mudar.flipX = true;
        }

        if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.A))
        {
            animacao.SetInteger("troca", 0);
        }

        // Holding both keys translates forward and back for a net zero, and this check replaces
        // the walk animation with idle.
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D))
        {
            animacao.SetInteger("troca", 0);
        }

        if (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
        {
            animacao.SetInteger("troca", 0);
        }

        posicao = transform.position.x;
    }

    public void prabaixo()
    {
        animacao.SetInteger("troca", 3);
    }

    public void pause()
    {
        // The same key toggles through escativado: pausing sets timeScale to 0, and unpausing sets
        // it back to 1.
        if (Input.GetKeyDown(KeyCode.Escape) && escativado == false)
        {
            Time.timeScale = 0;
            parou = true;
            escativado = true;
            CoisasFeitas.SetActive(true);
            
            // With Intparapause 0 the checklist always fills; with 1 it fills only after Bruno,
            // and PosBruno is shown as well.
            if (Intparapause == 0 || Bruno.faloucomBruno == true)
            {
                if(Intparapause == 1)
                {
                    PosBruno.SetActive(true);
                }
                // Each checklist icon switches between its yes and no sprite from one static flag
                // of another script.
                RenderCora.sprite = SpritesCoracao[aiai];
                
                
                if(Bibliotecaria.pegoucart){
                    Livros.sprite = SpriteSimLivros;
                }
                else{
                    Livros.sprite = SpriteNaoLivros;
                }
                if(DestrancaCadeado.jafezarmario){
                    Cadeado.sprite = SpriteSimCadeado;
                }
                else{
                    Cadeado.sprite = SpriteNaoCadeado;
                }
                if(AjudandoAlunoCod2.ajudoualuno)
                {
                    Prova.sprite = SpriteSimProva;
                }
                else{
                    Prova.sprite = SpriteNaoProva;
                }
                if(SalaDiretor.furto)
                {
                    Quadro.sprite = SpriteSimQuadro;
                }
                else{
                    Quadro.sprite = SpriteNaoQuadro;
                }
            }
            else if (Intparapause == 1 && Bruno.faloucomBruno == false)
            {
                PreBruno.SetActive(true);
            }
            else if (Intparapause == 1)
            {
                PreBruno.SetActive(false);
                PosBruno.SetActive(true);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && escativado == true)
        {
            if (Intparapause == 1)
            {
                PreBruno.SetActive(false);
                PosBruno.SetActive(false);
            }

            confirmaMenu = false;
            chamacfg = false;
            ConfirmaVoltaMenu.SetActive(false);
            parou = false;
            CoisasFeitas.SetActive(false);
            escativado = false;
            Time.timeScale = 1;
        }
        
        
        
        // These panels follow static flags every frame, so any script can open them by setting
        // confirmaMenu or chamacfg.
        if (confirmaMenu == true)
        {
            ConfirmaVoltaMenu.SetActive(true);
        }
        else
        {
            ConfirmaVoltaMenu.SetActive(false);
        }

        if (chamacfg == true)
        {
            Cfg.SetActive(true);
        }
        else
        {
            Cfg.SetActive(false);
        }
    }
    
    
    
    
    
    /// <summary>
    /// Starts a one-off event and releases the handle at once; FMOD frees it after playback.
    /// </summary>
    void PLAY_FS(string path)
    {
        FMOD.Studio.EventInstance r = RuntimeManager.CreateInstance(path);
        r.start();
        r.release();
    }
    /// <summary>
    /// Each pass sets the overlay color, waits 0.01 s, lowers alpha by speedTransita times the
    /// frame time and restarts itself until alpha falls below -1.5. The image is therefore fully
    /// transparent well before the chain stops.
    /// </summary>
    IEnumerator telaPreta()
    {

        transita.color = preto;
        

        yield return new WaitForSeconds(0.01f);
        preto.a += -speedTransita * Time.deltaTime;
        if (preto.a >= -1.5f)
        {
            StartCoroutine(telaPreta());
        }
        else
        {
            StopCoroutine(telaPreta());
        }
    }
}
