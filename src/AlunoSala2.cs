using UnityEngine;

/// <summary>
/// Empty placeholder component with no behavior of its own.
/// </summary>
public class AlunoSala2 : MonoBehaviour

{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
