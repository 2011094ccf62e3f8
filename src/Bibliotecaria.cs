/*
 * Runs a librarian conversation and a follow-up task prompt along the x axis. Each frame preesE
 * measures the player's distance to this object and to Missao. Pressing E near the NPC opens
 * ctrlDlg and starts Fala, which types hey[aux] one character at a time and then advances aux.
 * EtoTalk handles later E presses, either skipping the typing or starting the next line. When the
 * first exchange ends, InicioTask sets the static falouComBiblio, which enables the E prompt at
 * Missao that loads the OrganizaLivro scene. Once OrganizaLivro.tasks is true, the NPC plays the
 * last line, grants the cart through pegoucart, and interaction stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bibliotecaria : MonoBehaviour
{
	/// <summary>
	/// Absolute x distance between this NPC and Player.posicao, recomputed on each preesE call and
	/// compared against ds.
	/// </summary>
	public float distancia;
	public float posicao;

	/// <summary>
	/// Same distance, measured to the Missao object instead of the NPC.
	/// </summary>
	public float distanciamissao;
	public float posicaomissao;

	[Header("Ajustar")]
	public GameObject Missao;
	public float ds;
	public Text E;
	public Text ETask;

	[Header("dialogo")]
	public GameObject ctrlDlg;
	public Text dialogo;
	public Text nome;
	public string n1, n2;
	public Image fotinha;
	public Sprite f1, f2;

	[Header("Configs")]
	public float speed;
	/// <summary>
	/// Index of the line Fala types next. Fala advances it only while OrganizaLivro.tasks is false.
	/// </summary>
	public int aux;
	/// <summary>
	/// bre tells a running Fala to stop typing. fala routes E presses to EtoTalk instead of preesE.
	/// e becomes true once the current line has finished or been skipped.
	/// </summary>
	public bool bre, fala, task;
	public bool e = true;

	/// <summary>
	/// Static, so their values carry over when the scene switches to OrganizaLivro and back.
	/// </summary>
	public static bool falouComBiblio, pegoucart;

	[Header("textão")]
	public string[] hey;
	public GameObject Teclinhe,TEclinheTask;

	/// <summary>
	/// Once true, Update stops calling preesE and EtoTalk, so the NPC no longer reacts.
	/// </summary>
	private bool jafaloupostask = false;

	private void Start()
	{
		ETask.text = " ";
		posicao = transform.position.x;

		posicaomissao = Missao.transform.position.x;

		// Start writes entries 0 to 6, so the array set in the inspector must hold at least seven
		// elements, or an IndexOutOfRangeException is thrown here.
		hey[0] = "Olá garoto, o que faz na escola, você já deveria estar em casa.";
		hey[1] = "Olá, eu acabei perdendo o horário e me atrasei.";
		hey[2] = "Certo… Aqueles alunos nunca organizam os livros certo, será que " +
            "você poderia me ajudar. Posso te oferecer alguma coisa!";
		hey[3] = "Estou precisando de uma cartolina para um trabalho.";
		hey[4] = "Tudo bem, então vai até o final da sala e arrume os livros em ordem alfabética.";
		hey[5] = "Entendido, já volto.";
		hey[6] = "Muito obrigada pela ajuda, agora posso descansar.";
	}
	void Update()
	{
		if(jafaloupostask == false)
		{
			if (fala == false)
				preesE();
			else if (fala == true)
				EtoTalk();
		}
		// The last line of hey is the thank-you, so this fires after that dialogue finishes.
		if (ctrlDlg.activeInHierarchy == false && aux == hey.Length - 1 && OrganizaLivro.tasks == true)
		{
			jafaloupostask = true;
			Player.parou = false;
            Teclinhe.SetActive(false);
            fala = false; 
            e = false; 
            bre = true;
        }
	}
	public void preesE()
	{
		// Absolute value written as a conditional. Example: posicao 3 and player at 5 gives 2.
		distancia = posicao - Player.posicao > 0 ? posicao - Player.posicao : Player.posicao - posicao;
		distanciamissao = posicaomissao - Player.posicao > 0 ? posicaomissao - Player.posicao : Player.posicao - posicaomissao;

        if (distancia < ds )
        {
            Teclinhe.SetActive(true);
            E.text = "E";
            // After the task is done and before the cart is taken, the dialogue opens by itself as
            // soon as the player is in range, without a key press.
            if ((Input.GetKeyDown(KeyCode.E)) || (OrganizaLivro.tasks == true && pegoucart == false))
            {
                if (OrganizaLivro.tasks == true)
                { aux = hey.Length - 1;}

                if (aux == hey.Length - 1)
                { Teclinhe.SetActive(false); }

                Player.parou = true;
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                fala = true;
				ctrlDlg.SetActive(true);
				e = false;
				bre = false;
				dialogo.text = " ";
				StartCoroutine(Fala());
			}
		}
		else
		{
            Teclinhe.SetActive(false);
            E.text = " ";
        }
		// The task prompt appears only after the first conversation has set falouComBiblio and
		// while the task is still unfinished.
		if (distanciamissao < ds && OrganizaLivro.tasks == false && falouComBiblio == true)
		{
            TEclinheTask.SetActive(true);
			ETask.text = "E";
			if (Input.GetKeyDown(KeyCode.E))
			{
                FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
                UnityEngine.SceneManagement.SceneManager.LoadScene("OrganizaLivro");
			}
		}
		else
		{
            TEclinheTask.SetActive(false);
            ETask.text = " ";
		}
	}
	public void EtoTalk()
	{
		if (Input.GetKeyDown(KeyCode.E) && e == true && hey.Length >= aux)
		{
			FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);

            // With seven lines, Fala has moved aux from 0 to 6 by the time hey[5] is typed, so
            // this press closes the box instead of showing the thank-you line.
            if (aux == hey.Length - 1 && OrganizaLivro.tasks == false)
            {
                StartCoroutine(InicioTask());
				ctrlDlg.SetActive(false);
                fala = false; 
            }
			else
			{ e = false; bre = false; dialogo.text = " "; StartCoroutine(Fala());}

			// After the task, this press closes the thank-you box and grants the cart a single
			// time. The Fala started just above breaks on its first character because ctrlDlg is
			// now inactive.
			if (aux == hey.Length - 1)
            {
                ctrlDlg.SetActive(false);
                E.text = " ";
				if (pegoucart == false && OrganizaLivro.tasks == true)
				{
                    FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/PP/PP_Pegar_Cartolina", GetComponent<Transform>().position);
                    pegoucart = true;
				}
            }
		}
		else if (Input.GetKeyDown(KeyCode.E) && e == false)
		{
			FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
			bre = true;
			dialogo.text = " ";
			dialogo.text = hey[aux];
		}
	}
	private IEnumerator Fala()
	{
		// Even indices use f2/n2 and odd indices use f1/n1, so the speaker portrait alternates
		// line by line.
		if (aux == 0 || aux == 2 || aux == 4 || aux == 6)
		{ fotinha.sprite = f2; nome.text = n2; }
		if (aux == 1 || aux == 3 || aux == 5)
		{ fotinha.sprite = f1; nome.text = n1; }
		foreach (char x in hey[aux])
		{
			if (x != ' ')
			{
				FMODUnity.RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_EscrevendoDialogos", GetComponent<Transform>().position);
			}
			if (bre == true || ctrlDlg.activeInHierarchy == false)
			{ break; }
			dialogo.text += x;
			yield return new WaitForSeconds(speed);
		}
		e = true;
        if (OrganizaLivro.tasks == false)
        { aux++; }
	}
	/// <summary>
	/// Frees the player and, after 0.3 s, rewinds aux and sets falouComBiblio, provided the first
	/// exchange got at least as far as index 5.
	/// </summary>
	private IEnumerator InicioTask()
	{
        Player.parou = false;
        yield return new WaitForSeconds(0.3f);
		ETask.text = "E";
		if (OrganizaLivro.tasks == false && aux >= 5)
		{ aux = 0; falouComBiblio = true; }
	}
}
