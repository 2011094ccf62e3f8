/*
 * Shows one notice image picked by Porta.QualQuadro and returns to the scene in Porta.QualCenaVolt
 * when E is pressed. Notice 7 is shown half transparent at another spot and sets
 * DestrancaCadeado.olhousenha.
 */
using System.Collections.Generic;
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class QuadroAvisos : MonoBehaviour
{
    public string CenaParaVoltar;
    public List<Sprite> Avisos = new List<Sprite>();
    public GameObject imagemdosavisos;

    public SpriteRenderer mainimg;
    public Color daimgg;
    void Start()
    {
        // QualQuadro starts at -1, so a door must set it to a valid index into Avisos before this
        // scene loads.
        mainimg.sprite = Avisos[Porta.QualQuadro];
        if (Porta.QualQuadro == 7)
        {
            DestrancaCadeado.olhousenha = true;
            imagemdosavisos.transform.position = new Vector3(5.19f, -2.29f, imagemdosavisos.transform.position.z);
            mainimg.color = new Color(255, 255, 255, 0.5f);

        }
        else
        {
            mainimg.color = new Color(255, 255, 255, 1f);
            imagemdosavisos.transform.position = new Vector3(0f, 1.04f, imagemdosavisos.transform.position.z);
        }
        
    }

    void Update()
    {
        // The return target comes from the door that opened this scene, so the same board scene
        // serves every door.
        if (Input.GetKeyDown(KeyCode.E))
        {
            RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback",GetComponent<Transform>().position);
            SceneManager.LoadScene(Porta.QualCenaVolt);
        }
    }
}
