/*
 * Lets the player cycle one figure's skin by clicking. Hovering brightens this object's material
 * by 0.1 per channel, and leaving takes the same 0.1 back. A click reads the sprite now on obj and
 * sets the matching flag on a private Peoples. It then advances the skin from white to yellow,
 * yellow to black, and black back to white.
 */
using UnityEngine;

public class Switch_Skins : MonoBehaviour
{
    /// <summary>
    /// Holds scratch flags only, since every click rebuilds them from the current sprite before
    /// use.
    /// </summary>
    Peoples People = new Peoples();

    public GameObject obj;
    private void OnMouseEnter()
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
        People.black = false;
        // Defaults to white, so a sprite that matches none of the three becomes YellowSkin.
        People.white = true;
        People.yellow = false;
        Sprite loadWhiteskin = Resources.Load("WhiteSkin", typeof(Sprite)) as Sprite;
        Sprite loadYellowskin = Resources.Load("YellowSkin", typeof(Sprite)) as Sprite;
        Sprite loadBlackskin = Resources.Load("BlackSkin", typeof(Sprite)) as Sprite;
        // Equality holds only when obj carries the same asset loaded from these Resources paths,
        // as Produce assigns.
        if (spriteRenderer.sprite == loadWhiteskin)
        {
            People.black = false;
            People.white = true;
            People.yellow = false;
        }
        else if (spriteRenderer.sprite == loadYellowskin)
        {
            People.white = false;
            People.yellow = true;
            People.black = false;
        }
        else if (spriteRenderer.sprite == loadBlackskin) {
            People.yellow = false;
            People.black = true;
            People.white = false;
        }
        
        // Example: BlackSkin sets black, which switches the sprite to WhiteSkin; a white start
        // goes to YellowSkin. Only one branch runs because the flags exclude each other.
        if (People.black)
        {
            People.black = false;
            People.white = true;
            spriteRenderer.sprite = loadWhiteskin;
        }
        else if (People.white)
        {
            People.white = false;
            People.yellow = true;
            spriteRenderer.sprite = loadYellowskin;
        }
        else if(People.yellow)
        {
            People.yellow = false;
            People.black = true;
            spriteRenderer.sprite = loadBlackskin;
        }
    }

    void SwitchSkin()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
