/*
 * Keeps an orthographic camera following the player's x while stopping its view at the left and
 * right background objects. Start derives the clamp limits from the view's half width and copies
 * them, with Ajuste, into static fields. Update then follows Player.posicao and snaps the camera
 * to a limit at either end.
 */
using UnityEngine;

public class Camerazinha : MonoBehaviour
{
    [Header("Ajustar por cena")]
    public float LimiteE;
    [Header("Ajustar por cena")]
    public float LimiteD;
    [Header("Ajustar por cena")]
    public float Ajuste;
    [Header("Ajustar por cena")]
    public float yCam;
    public static float limiteE;
    public static float limiteD;
    public static float ajuste;

    public GameObject FundoEsq;
    public GameObject FundDireita;
    public float fundE;
    public float fundD;
    public float apenasesca;
    private float worldScreenHeight;
    private float worldScreenWidth;


    void Start()
    {
        fundE = FundoEsq.transform.position.x;
        fundD = FundDireita.transform.position.x;

        worldScreenHeight = Camera.main.orthographicSize * 2f;
        // Half the visible width in world units. For example, orthographicSize 5 at 1920x1080
        // gives 10 / 1080 * 1920 / 2, about 8.89.
        worldScreenWidth = worldScreenHeight / Screen.height  * Screen.width / 2;
        
        
        // Offsetting by the half width puts the view's edge on the background marker; FundoEsq at
        // 0 gives LimiteE 8.89.
        LimiteE = fundE + worldScreenWidth;
        LimiteD = fundD - worldScreenWidth;
        transform.position = new Vector3(LimiteE, yCam, -100);

        limiteD = LimiteD;
        limiteE = LimiteE;
        ajuste = Ajuste;




    }

    // Update is called once per frame
    void Update()
    {

    
        // ajuste is the half width minus 5. It is minus 10 instead when apenasesca is 1 and the
        // camera is right of x 40, or when apenasesca is 2 and the camera is left of x 40. The
        // value Start copied from Ajuste is replaced on the first frame.
        if (apenasesca == 0 || (transform.position.x < 40 && apenasesca == 1) || (transform.position.x > 40 && apenasesca == 2))
        {
            ajuste = worldScreenWidth - 5;
        }else if(apenasesca == 1 && transform.position.x > 40)
        {
            ajuste = worldScreenWidth - 10;
        }else if (apenasesca == 2 && transform.position.x < 40)
        {
            ajuste = worldScreenWidth - 10;
        }


        if ((transform.position.x - worldScreenWidth >= fundE && transform.position.x + worldScreenWidth <= fundD) || (Player.posicao >= limiteE && Player.posicao <= LimiteD))
        {
            transform.position = new Vector3(Player.posicao, yCam, -100);
        }
        

        // The clamps run after the follow step, so at either end the camera settles on the limit
        // even when the follow condition held.
        if (Player.posicao >= limiteD)
        {
            transform.position = new Vector3(limiteD, yCam, -100);
        }
        if (Player.posicao <= limiteE)
        {
            transform.position = new Vector3(limiteE, yCam, -100);
        }

    }
}
