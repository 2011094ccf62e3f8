/*
 * Button handlers for the pause menu. Two handlers load a floor scene, and one returns to
 * MenuIncial after clearing Player.parou. The rest switch the static Player.chamacfg and
 * Player.confirmaMenu flags, and no handler here leaves both set. Every handler plays the same
 * feedback sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using FMODUnity;

public class BotaoPause : MonoBehaviour
{
    public void voltaAndar1()
    {
        SceneManager.LoadScene ("Andar1");
        // SceneManager.LoadScene completes at the end of the frame, so the sound call after it
        // still runs.
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void voltaAndar2()
    {
        SceneManager.LoadScene ("Andar2");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void Vaiconfig()
    {
        Player.confirmaMenu = false;
        Player.chamacfg = true;
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }

    public void Cancelaconfig()
    {
        Player.chamacfg = false;
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }
    public void ChamaConfirmaMenu()
    {
        Player.chamacfg = false;
        Player.confirmaMenu = true;
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }
    public void VaiProMenu()
    {
        Player.parou = false;
        SceneManager.LoadScene("MenuIncial");
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }
    public void CancelaMenu()
    {
        Player.confirmaMenu = false;
        RuntimeManager.PlayOneShot("event:/JOGO/SFX/SFX_Feedback", GetComponent<Transform>().position);
    }
    
}
