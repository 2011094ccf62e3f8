/*
 * Runs a book-sorting puzzle. Randomico lays the five books on the floor row at y -3 in random
 * order over x -4, -2, 0, 2 and 4. A and D move a hand over those positions and show the name of
 * the book beneath it, and E puts that book on the shelf in the next free slot from the left.
 * vitoria checks every frame: five correct placements end the puzzle and return to Biblioteca,
 * while five placements with any wrong one reset the counters and reshuffle the books.
 */
using FMODUnity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OrganizaLivro : MonoBehaviour
{
    /// <summary>
    /// Hand x, always one of -4, -2, 0, 2 or 4.
    /// </summary>
    int posicaoMao = -4;
    /// <summary>
    /// Floor x of each book from the last shuffle, matched to livros by index.
    /// </summary>
    int[] rando = new int[5];

    public List<GameObject> livros = new List<GameObject>();
    public List<Sprite> NomesLivros = new List<Sprite>();

    private SpriteRenderer spriteR;
    public GameObject maozona;
    public GameObject correto;
    public GameObject nerrado;
    public GameObject AS;
    public GameObject Ez;
    public float PosLivro;

    /// <summary>
    /// Shelf x for the next placed book; starts at -4 and rises by 2 with each placement.
    /// </summary>
    int auxPos = -4;
    int colocados;
    int acertos;
    bool umavez = true;
    public Text mensagem;
    /// <summary>
    /// Static, so it survives scene loads; it guards the ending point and is read by MudaCenario.
    /// </summary>
    public static bool tasks;

    void Start()
    {
        spriteR = maozona.gameObject.GetComponent<SpriteRenderer>();
        Randomico();
    }

    // Update is called once per frame
    void Update()
    {
        SaiMG1();
        Maozinha();
        vitoria();
    }
    public void Randomico()
    {

        for (int v = 0; v <= 4; v++)
        {
            // Setting all five to 10 makes them equal, so the while loop below always draws at
            // least once.
            rando[v] = 10;
        }
        while (rando[0] == rando[1] || rando[0] == rando[2] || rando[0] == rando[3] || rando[0] == rando[4] || rando[1] == rando[2] || rando[1] == rando[3] || rando[1] == rando[4] || rando[2] == rando[3] || rando[2] == rando[4] || rando[3] == rando[4])
        {
            for (int e = 0; e <= 4; e++)
            {
                // Integer Random.Range excludes the upper bound, giving -4 to 3.
                rando[e] = Random.Range(-4, 4);
            }
            for (int i = 0; i <= 4; i++)
            {
                // Odd values move to an even neighbour inside -4..4: -1 becomes 0, 1 becomes 2, 3
                // becomes 4 and -3 becomes -4. Only five even values exist, so the loop ends only
                // when the books take each of them once.
                if (rando[i] % 2 != 0)
                {
                    if (rando[i] < 4 && rando[i] > -3)
                    {
                        rando[i] += 1;
                    }
                    else
                    {
                        rando[i] -= 1;
                    }
                }
            }
        } 
        for (int i = 0; i <= 4; i++)
        {
            livros[i].transform.position = new Vector2(rando[i], -3);
        }
    }
    public void Maozinha()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            StartCoroutine(ApagaAS());
            posicaoMao -= 2;
            if (posicaoMao < -4)
            {
                posicaoMao = 4;
            }
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            StartCoroutine(ApagaAS());
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
            posicaoMao += 2;
            if (posicaoMao > 4)
            {
                posicaoMao = -4;
            }
        }
        for (int a = 0; a < 5; a++)
        {
            // A floor book under the hand shows its own name sprite, while a shelved book whose
            // old floor x is under the hand shows NomesLivros[5], so NomesLivros needs six
            // sprites. A later index overrides an earlier one in the same frame.
            if (posicaoMao == livros[a].transform.position.x && livros[a].transform.position.y < 0)
            {
                spriteR.sprite = NomesLivros[a];
            }
            if (posicaoMao == rando[a] && livros[a].transform.position.y > 0)
            {
                spriteR.sprite = NomesLivros[5];
            }
        }
        maozona.transform.position = new Vector3(posicaoMao, -0.2f, -1);
        if (Input.GetKeyDown(KeyCode.E))  //Função para colocar o livro na estante!!
        {
            StartCoroutine(ApagaE());
            foreach (GameObject item in livros)
            {
                // Only a book still on the floor (y <= 0) at the hand's x moves; floor positions
                // are distinct, so one press places at most one book.
                if (posicaoMao == item.transform.position.x && item.transform.position.y <= 0)
                {
                    item.transform.position = new Vector3(auxPos, 1.45f, 0);
                    colocados += 1;
                    RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Colocar_Livro", GetComponent<Transform>().position);
                    // A placement counts as correct only when the n-th book placed is livros[n-1],
                    // since that book now stands on the shelf at auxPos.
                    if (auxPos == livros[0].transform.position.x && livros[0].transform.position.y > 0 && colocados == 1)
                    {
                        acertos += 1;
                    }
                    if (auxPos == livros[1].transform.position.x && livros[1].transform.position.y > 0 && colocados == 2)
                    {
                        acertos += 1;
                    }
                    if (auxPos == livros[2].transform.position.x && livros[2].transform.position.y > 0 && colocados == 3)
                    {
                       acertos += 1;
                    }
                    if (auxPos == livros[3].transform.position.x && livros[3].transform.position.y > 0 && colocados == 4)
                    {
                        acertos += 1;
                    }
                    if (auxPos == livros[4].transform.position.x && livros[4].transform.position.y > 0 && colocados == 5)
                    {
                        acertos += 1;
                    }
                    auxPos += 2;
                }
            }
        }
    }
    public void SaiMG1()
    {
      if (Input.GetKeyDown(KeyCode.Escape))
        {
            Player.POSICAO = -88.0f;
            SceneManager.LoadScene("Biblioteca");
        }
    }

    /// <summary>
    /// Runs every frame; when the count reaches 5 the win coroutine is started once.
    /// </summary>
    public void vitoria()
    {
        if (acertos == 5 && umavez == true)
        {
            mensagem.text = "Terminamos por aqui...";
            StartCoroutine (terminamos()); 
            umavez = false;
        }
        // Example: five books placed with three correct resets the placed count, the correct count
        // and the shelf slot, and Randomico puts every book back on the floor at y -3.
        if (acertos != 5 && colocados ==5 )
        {
            RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Tirar_Livros", GetComponent<Transform>().position);
            mensagem.text = "Isso não está certo";
            colocados = 0;
            acertos = 0;
            auxPos = -4;
            StartCoroutine(Errou());
            Randomico();
        }
    }
    IEnumerator ApagaAS()
    {
        yield return new WaitForSeconds(4.0f);
        AS.SetActive(false);
    }
    IEnumerator ApagaE()
    {
        yield return new WaitForSeconds(4.0f);
        Ez.SetActive(false);
    }
    /// <summary>
    /// Before the wait, hides the hand, clears Bibliotecaria.falouComBiblio, raises Porta.maisdeum
    /// and sets Player.POSICAO. The point is given only while tasks is false, and tasks is set
    /// last, so later wins give no point.
    /// </summary>
    IEnumerator terminamos() // posição, cenario
    {
        correto.SetActive(true);
        Bibliotecaria.falouComBiblio = false;
        maozona.SetActive(false);
        Porta.maisdeum += 1;
        Player.POSICAO = -84.1f;
        yield return new WaitForSeconds(3.0f);
        Player.posicao = -41.5f;
        if (!tasks)
        {
            Player.animator += 1;   //valendo um ponto para a final
        }

        SceneManager.LoadScene("Biblioteca");
        tasks = true;
    }
    IEnumerator Errou() // posição, cenario
    {
        nerrado.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        nerrado.SetActive(false);
        mensagem.text = " ";
    }
}
