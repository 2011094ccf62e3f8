/*
 * Runs a four-digit combination lock. A and D step the selected digit, wrapping within 0–9. W and
 * S move the selection among slots 1–4 with wrap-around, seta places the arrow on that slot's
 * fixed row, and numeros refreshes that slot's text. gg compares all four digits every frame; on a
 * match it sets the static tinta and, one second later, sets Player.POSICAO and loads
 * SalaProfessor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cadeado : MonoBehaviour
{
    /// <summary>
    /// Selected slot, 1 to 4. It starts at 4, the top row at y −0.45.
    /// </summary>
    public int Sy = 4;
    /// <summary>
    /// Digit values, each kept within 0–9 by the wrap checks in buttom.
    /// </summary>
    public int Sn1, Sn2, Sn3, Sn4;
    public Text S1;
    public Text S2;
    public Text S3;
    public Text S4;
    public Text mensagem;
    /// <summary>
    /// Static, so the result can be read from other scenes after the switch.
    /// </summary>
    public static bool tinta;
    bool umavez = true;
    void Update()
    {
        buttom();
        seta();
        numeros();
        // gg() runs every frame, so the match message is repeated on each frame while the code
        // stays correct; the coroutine starts once.
        gg();
    }
    public void buttom()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            switch (Sy)
            {
                case 4:
                    // Wrap example: 0 minus 1 gives −1, which is reset to 9.
                    Sn4--;
                    if (Sn4 == -1)
                    { Sn4 = 9; }
                    break;
                case 3:
                    Sn3--;
                    if (Sn3 == -1)
                    { Sn3 = 9; }
                    break;
                case 2:
                    Sn2--;
                    if (Sn2 == -1)
                    { Sn2 = 9; }
                    break;
                case 1:
                    Sn1--;
                    if (Sn1 == -1)
                    { Sn1 = 9; }
                    break;
            }
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            switch (Sy)
            {
                case 4:
                    Sn4++;
                    if (Sn4 == 10)
                    { Sn4 = 0; }
                    break;
                case 3:
                    Sn3++;
                    if (Sn3 == 10)
                    { Sn3 = 0; }
                    break;
                case 2:
                    Sn2++;
                    if (Sn2 == 10)
                    { Sn2 = 0; }
                    break;
                case 1:
                    Sn1++;
                    if (Sn1 == 10)
                    { Sn1 = 0; }
                    break;
            }
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            // W moves up. From the top slot, 4 + 1 = 5 wraps to 1, the bottom row.
            Sy++;
            if (Sy == 5)
            { Sy = 1; }
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Sy--;
            if (Sy == 0)
            { Sy = 4; }
        }
    }
    public void seta()
    {
        switch (Sy)
        {
            case 4:
                transform.position = new Vector2(3.3f, -0.45f);
                break;
            case 3:
                transform.position = new Vector2(3.3f, -1.18f);
                break;
            case 2:
                transform.position = new Vector2(3.3f, -1.85f);
                break;
            case 1:
                transform.position = new Vector2(3.3f, -2.52f);
                break;
        }
    }
    public void numeros()
    {
        // Only the selected slot's text is rewritten. A digit changes only while its slot is
        // selected, so the other texts stay current.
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
        // Required digit per slot, top row first.
        if (Sn4 == 1 && Sn3 == 9 && Sn2 == 6 && Sn1 == 8)
        {
            mensagem.text = "Abriu!!!";
            tinta = true;
            if (umavez)
            { StartCoroutine(VoltarParaASala()); umavez = false; }
        }
        else{ mensagem.text = "Isso não esta certo...";}
    }
    private IEnumerator VoltarParaASala()
    {
        yield return new WaitForSeconds(1f);
        // The static Player.POSICAO is set to 41 before the scene switch.
        Player.POSICAO = 41f;
        SceneManager.LoadScene("SalaProfessor");
    }
}
