/*
 * Shows the Seta arrow while the pointer hovers this button: entering moves it to PosJogar's x and
 * y at a fixed z, and leaving hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Botaomenu : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

public GameObject PosJogar;
public GameObject Seta;
    void Start()
    {
        Seta.SetActive(false);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        Seta.SetActive(true);
        Seta.transform.position = new Vector3(PosJogar.transform.position.x, PosJogar.transform.position.y, 73.65034f);
    }
    public void OnPointerExit(PointerEventData pointerEventData)
    {
        Seta.SetActive(false);
    }

}
