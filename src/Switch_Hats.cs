using UnityEngine;

/// <summary>
/// Toggles one character's hat between the Hat and NoHat sprites when clicked.
/// </summary>
public class Switch_Hats : MonoBehaviour
{
    Peoples People = new Peoples();

    public GameObject obj;
    private float brightening;
    // Start is called before the first frame update
    void Start()
    {
       

    }

    /// <summary>
    /// A hidden hat is made visible on hover, while a shown hat is brightened by 0.1 per channel.
    /// The brightening is kept, so OnMouseExit takes back only what was added even after a click.
    /// </summary>
    void OnMouseEnter()
    {
        SpriteRenderer spriteRenderer = obj.transform.GetComponent<SpriteRenderer>();
        Sprite loadHat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        Sprite loadNoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;
        if (spriteRenderer.sprite==loadNoHat)
        {
            Renderer renderer = GetComponent<Renderer>();
            Color c = renderer.material.color;
            c.a = 1;
            renderer.material.color = c;
        }
        else if (spriteRenderer.sprite == loadHat) {
            Renderer renderer = GetComponent<Renderer>();
            Color c = renderer.material.color;
            c.r += 0.1f;
            c.g += 0.1f;
            c.b += 0.1f;
            renderer.material.color = c;
            brightening = 0.1f;
        }
    }

    /// <summary>
    /// It subtracts the brightening that OnMouseEnter added, then forces alpha to 1 for a shown hat;
    /// for NoHat it hides it again with alpha 0.
    /// </summary>
    void OnMouseExit()
    {
        SpriteRenderer spriteRenderer = obj.transform.GetComponent<SpriteRenderer>();
        Sprite loadHat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        Sprite loadNoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;
        if (spriteRenderer.sprite==loadNoHat)
        {
            Renderer renderer = GetComponent<Renderer>();
            Color c = renderer.material.color;
            c.r -= brightening;
            c.g -= brightening;
            c.b -= brightening;
            c.a = 0;
            renderer.material.color = c;
        }
        else if(spriteRenderer.sprite == loadHat) {
            Renderer renderer = GetComponent<Renderer>();
            Color c = renderer.material.color;
            c.r -= brightening;
            c.g -= brightening;
            c.b -= brightening;
            c.a = 1;
            renderer.material.color = c;
        }
        brightening = 0;
    }

    /// <summary>
    /// Flips the hat sprite. The flag is set from the current sprite first, so the toggle follows
    /// what is shown rather than any stored state.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("123");
        SpriteRenderer spriteRenderer = obj.transform.GetComponent<SpriteRenderer>();
        People.hat = false;
        Sprite loadHat = Resources.Load("Hat", typeof(Sprite)) as Sprite;
        Sprite loadNoHat = Resources.Load("NoHat", typeof(Sprite)) as Sprite;
        
        if(spriteRenderer.sprite == loadHat) People.hat = true;
        else if(spriteRenderer.sprite == loadNoHat) People.hat = false;
        if (People.hat)
        {
            People.hat=false;
            spriteRenderer.sprite = loadNoHat;
        }
        else if (!People.hat)
        {
            People.hat=true;
            spriteRenderer.sprite = loadHat;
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
