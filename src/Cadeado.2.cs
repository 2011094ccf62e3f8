/*
 * Shows an E prompt near a locked cabinet and loads the DestrancaCadeado scene when E is pressed.
 * If DestrancaCadeado.jafezarmario is already true on Start, the locked-cabinet object is hidden
 * instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Cadeado : MonoBehaviour
{
    public float distancia;
    public float posicao;
    [Header("Ajustar")]
    public float ds;
    public UnityEngine.UI.Text E;
    public GameObject TeclE;
    public GameObject armariotrancado;
    private void Start()
    {
        posicao = transform.position.x;
        if (DestrancaCadeado.jafezarmario == true)
        {
            armariotrancado.SetActive(false);
        }
    }
    void Update()
    {
        preesE();
    }
    public void preesE()
    {
        distancia = posicao - Player.posicao > 0 ? posicao - Player.posicao : Player.posicao - posicao;
        // The prompt is suppressed once DestrancaCadeado.tinta or jafezarmario is set, so the lock
        // scene cannot be re-entered.
        if (DestrancaCadeado.tinta == false && distancia < ds && DestrancaCadeado.jafezarmario == false)
        {
            E.text = "E";
            TeclE.SetActive(true);
            if (Input.GetKeyDown(KeyCode.E))
            {
                SceneManager.LoadScene("DestrancaCadeado");
            }
        }
        else
        {
            TeclE.SetActive(false);
            E.text = " ";
        }
    }
}
