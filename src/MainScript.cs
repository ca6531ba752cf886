/*
 * Rolls a new random look for eight figures. Produce loads the skin, costume, hair and hat sprites
 * from Resources by name. For each index 0 to 7 it picks one of each at random for the matching
 * renderer in obj_skin, obj_Costum, obj_hair and obj_hat, so each of those arrays needs at least
 * eight entries. CountDown calls it at each round's reveal and later judges figures by these
 * sprites' names. level1 separately marks survivors from the Costum03 flag of each Peoples entry.
 */
using UnityEngine;
using static UnityEngine.GraphicsBuffer;

public class MainScript : MonoBehaviour
{
    /// <summary>
    /// Counts level1's Costum03 matches across calls and is never reset here.
    /// </summary>
    private int count = 0;

    public GameObject[] obj_hat;
    public GameObject[] obj_skin;
    public GameObject[] obj_Costum;
    public GameObject[] obj_hair;
    public GameObject obj;

    public Peoples[] People = new Peoples[8];

    private int k = 1;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void Produce()
    {
        // Assets load by path from a Resources folder, and a path that is not found yields null.
        Sprite loadWhiteskin = Resources.Load("WhiteSkin", typeof(Sprite)) as Sprite;
        Sprite loadYellowskin = Resources.Load("YellowSkin", typeof(Sprite)) as Sprite;
        Sprite loadBlackskin = Resources.Load("BlackSkin", typeof(Sprite)) as Sprite;

        Sprite loadCostum1 = Resources.Load("Costum1", typeof(Sprite)) as Sprite;
        Sprite loadCostum2 = Resources.Load("Costum2", typeof(Sprite)) as Sprite;
        Sprite loadCostum3 = Resources.Load("Costum3", typeof(Sprite)) as Sprite;

        Sprite loadHair1 = Resources.Load("Hair01", typeof(Sprite)) as Sprite;
        Sprite loadHair2 = Resources.Load("Hair02", typeof(Sprite)) as Sprite;
        Sprite loadHair3 = Resources.Load("Hair03", typeof(Sprite)) as Sprite;

        Sprite loadHat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        Sprite loadNoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;



        for (int i = 0; i < 8; i++)
        {
            
            SpriteRenderer spriteRenderer = obj_skin[i].GetComponent<SpriteRenderer>();
            // Random.Range with ints excludes the maximum, so index is 0, 1 or 2, each about a
            // third of the time.
            int index = UnityEngine.Random.Range(0, 3);
            if (index == 0) spriteRenderer.sprite = loadWhiteskin;
            else if (index == 1) spriteRenderer.sprite = loadYellowskin;
            else if (index == 2) spriteRenderer.sprite = loadBlackskin;

        }

        for (int i = 0; i < 8; i++)
        {

            SpriteRenderer spriteRenderer = obj_Costum[i].transform.GetComponent<SpriteRenderer>();
            int index = UnityEngine.Random.Range(0, 3);
            if (index == 0) spriteRenderer.sprite = loadCostum1;
            else if (index == 1) spriteRenderer.sprite = loadCostum2;
            else if (index == 2) spriteRenderer.sprite = loadCostum3;

        }

        for (int i = 0; i < 8; i++)
        {

            SpriteRenderer spriteRenderer = obj_hair[i].transform.GetComponent<SpriteRenderer>();
            int index = UnityEngine.Random.Range(0, 3);
            if (index == 0) spriteRenderer.sprite = loadHair1;
            else if (index == 1) spriteRenderer.sprite = loadHair2;
            else if (index == 2) spriteRenderer.sprite = loadHair3;

        }

        for (int i = 0; i < 8; i++)
        {
            SpriteRenderer spriteRenderer = obj_hat[i].transform.GetComponent<SpriteRenderer>();
            // Here index is 0 or 1, so about half the figures get a hat.
            int index = UnityEngine.Random.Range(0, 2);
            if (index == 0)
            {
                
                spriteRenderer.sprite = loadHat;

                // Reading material gives this renderer its own material instance, so the alpha
                // change affects only this figure. Alpha 1 shows the hat, while the NoHat branch
                // sets alpha 0 so nothing is drawn in that slot.
                Renderer hatRenderer = obj_hat[i].GetComponent<Renderer>();
                Color visible = hatRenderer.material.color;
                visible.a = 1;
                hatRenderer.material.color = visible;
            }
            else if (index == 1)
            {
                spriteRenderer.sprite = loadNoHat;

                Renderer renderer = obj_hat[i].GetComponent<Renderer>();
                Color c = renderer.material.color;
                c.a = 0;
                renderer.material.color = c;
            }
        }
    }


    public void level1() {

        for (int i = 0; i < 8; i++)
        {
            
            // Only Costum03 decides survival, and every other figure has survive cleared.
            if (People[i].Costum03)
            {
                count++;
                People[i].survive = true;


            }
            else
            {
                People[i].survive = false;
            }
        }


    }
    
   
   
}
