/*
 * Holds flags for one figure's skin, costume, hat and survival, which other scripts set and read.
 */
using UnityEngine;

public class Peoples : MonoBehaviour
{
    
    public bool black;
    public bool white;
    public bool yellow;

    public bool Costum01;
    public bool Costum02;
    public bool Costum03;

    public bool hat;

    public int i;
    public bool survive;
}
