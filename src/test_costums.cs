/*
 * Lets the player cycle one figure's costume by clicking. Hovering brightens this object's
 * material by 0.1 per channel, and leaving removes it. A click reads obj's current costume sprite
 * into three flags on a private Peoples. It then moves Costum1 to Costum2, Costum2 to Costum3 and
 * Costum3 back to Costum1; CountDown judges by these sprite names.
 */
using UnityEngine;

public class test_costums : MonoBehaviour
{
    /// <summary>
    /// Rebuilt from the sprite on every click, so no state carries between clicks.
    /// </summary>
    Peoples People = new Peoples();

    public GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
        

    }

    void OnMouseEnter()
    {
        Renderer renderer = GetComponent<Renderer>();
        Color c = renderer.material.color;
        c.r += 0.1f;
        c.g += 0.1f;
        c.b += 0.1f;
        renderer.material.color = c;
    }

    void OnMouseExit()
    {
        Renderer renderer = GetComponent<Renderer>();
        Color c = renderer.material.color;
        c.r -= 0.1f;
        c.g -= 0.1f;
        c.b -= 0.1f;
        renderer.material.color = c;
    }

    void OnMouseDown()
    {
        SpriteRenderer spriteRenderer = obj.transform.GetComponent<SpriteRenderer>();
        People.Costum01 = false;
        // The default is Costum02, so an unrecognized sprite becomes Costum3.
        People.Costum02 = true;
        People.Costum03 = false;
        Sprite loadCostum1 = Resources.Load("Costum1", typeof(Sprite)) as Sprite;
        Sprite loadCostum2 = Resources.Load("Costum2", typeof(Sprite)) as Sprite;
        Sprite loadCostum3 = Resources.Load("Costum3", typeof(Sprite)) as Sprite;
        // Matching works only when obj holds the exact asset loaded from these Resources paths.
        if (spriteRenderer.sprite == loadCostum1)
        {
            People.Costum03 = false;
            People.Costum01 = true;
            People.Costum02 = false;
        }
        else if (spriteRenderer.sprite == loadCostum2)
        {
            People.Costum01 = false;
            People.Costum02 = true;
            People.Costum03 = false;
        }
        else if (spriteRenderer.sprite == loadCostum3)
        {
            People.Costum02 = false;
            People.Costum03 = true;
            People.Costum01 = false;
        }

        // Example: Costum3 sets Costum03 and the sprite becomes Costum1. Exactly one branch runs
        // because the flags are exclusive.
        if (People.Costum03)
        {
            People.Costum03 = false;
            People.Costum01 = true;
            spriteRenderer.sprite = loadCostum1;
        }
        else if (People.Costum01)
        {
            People.Costum01 = false;
            People.Costum02 = true;
            spriteRenderer.sprite = loadCostum2;
        }
        else if (People.Costum02)
        {
            People.Costum02 = false;
            People.Costum03 = true;
            spriteRenderer.sprite = loadCostum3;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
