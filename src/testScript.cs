using UnityEngine;
using static UnityEngine.GraphicsBuffer;

/// <summary>
/// Declares arrays of nine characters and three characters but never fills or reads them.
/// </summary>
public class testScript : MonoBehaviour
{
    private Peoples[] People = new Peoples[9];
    private Peoples[] Truepeople = new Peoples[3];

    // Start is called before the first frame update
    void Start()
    {
       
    }

    void Update()
    {

    }
}
