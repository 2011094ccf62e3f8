using UnityEngine;

/// <summary>
/// Hides this scenery once the library task is done; it is checked only when the scene starts.
/// </summary>
public class MudaCenario : MonoBehaviour
{
    public GameObject Cenario;
    // Start is called before the first frame update
    void Start()
    {
        if (OrganizaLivro.tasks == true)
        {
            Cenario.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
