// The start program: it does the host's part that the Unity editor and player do. It builds the two
// scenes as the editor wired them, then runs frames of a fixed length and feeds them the commands typed
// on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main calls Begin once, then hands each line of standard input to Command until input ends. Begin
/// registers BuildStart and BuildTest under "start" and "test", asks for "start" and runs one
/// frame, and at the end of that frame EngineLoop builds the scene and starts its behaviours.
/// Command turns a line into a key press, a run of frames, a mouse message to one character part,
/// or a printout from Show. Each key or mouse command is followed by one frame so that it takes
/// effect. BuildTest names its objects so that Part and Show can find them again, and all state
/// lives in the static EngineLoop and the loaded scene.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per frame, so 50 frames make one second of game time and "wait 1" runs 50 frames.
    /// </summary>
    public const float FrameLength = 0.02f;

    /// <summary>
    /// Parallel to PartObjects: the typed word at index i names the child at the same index, and
    /// BuildTest adds the skin, costum and hat switchers in this same order.
    /// </summary>
    static readonly string[] PartNames = { "skin", "costum", "hat" };
    static readonly string[] PartObjects = { "SpriteSkin", "SpriteCostum", "SpriteHat" };
    /// <summary>
    /// Maps each typed mouse word to the message that EngineLoop calls by name on every
    /// MonoBehaviour of the target part.
    /// </summary>
    static readonly Dictionary<string, string> MouseMessages = new Dictionary<string, string>
    {
        { "hover", "OnMouseEnter" }, { "click", "OnMouseDown" }, { "leave", "OnMouseExit" }
    };

    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Begin()
    {
        // The builders must be registered before LoadScene, because EngineLoop.Load throws for a
        // name it does not know.
        EngineLoop.Scenes["start"] = BuildStart;
        EngineLoop.Scenes["test"] = BuildTest;
        SceneManager.LoadScene("start");
        // LoadScene only records the name. This frame builds the scene at its end and runs each
        // Start, so the first command meets a ready scene.
        EngineLoop.Frame(FrameLength);
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so extra spaces do no harm. A blank line gives no words,
        // matches no branch and prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        int n;
        GameObject part = null;
        if (words.Length == 1 && words[0] == "key")
        {
            // The key flag lasts only through the next frame, which clears it at its end.
            EngineLoop.PressKey();
            EngineLoop.Frame(FrameLength);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // Invariant culture makes "0.5" parse the same on every system. The frame count is
            // rounded, so "wait 1" gives 50 frames and "wait 0.5" gives 25, while zero or negative
            // seconds give none.
            for (int i = 0; i < Math.Round(seconds / FrameLength); i++)
            {
                EngineLoop.Frame(FrameLength);
            }
        }
        else if (words.Length == 3 && MouseMessages.ContainsKey(words[0]) && int.TryParse(words[1], out n) && (part = Part(n, words[2])) != null)
        {
            // EngineLoop delivers the message at the start of the next frame, and only if the
            // part's BoxCollider2D is enabled at that point. A click also sets the key flag.
            EngineLoop.Mouse(part, MouseMessages[words[0]]);
            EngineLoop.Frame(FrameLength);
        }
        else if (words.Length == 1 && words[0] == "show")
        {
            Show();
        }
        else if (words.Length > 0)
        {
            Console.WriteLine("Cannot read \"" + line + "\": type key, wait S, hover|click|leave N skin|costum|hat, or show");
        }
    }

    // The clickable part (skin, costum or hat) of character N in the loaded scene, or null.
    public static GameObject Part(int n, string part)
    {
        GameObject people = GameObject.Find("People" + n);
        int index = Array.IndexOf(PartNames, part);
        // index is -1 for a word outside PartNames. People objects come only from BuildTest, so in
        // the start scene every mouse command gets the usage line.
        return people == null || index < 0 ? null : people.transform.Find(PartObjects[index]).gameObject;
    }

    static void BuildStart()
    {
        new GameObject("Main Camera").AddComponent<PlayMovieByMaterial>();
    }

    static void BuildTest()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject countText = new GameObject("countText");
        countText.AddComponent<Text>();
        GameObject background = new GameObject("Background");
        background.AddComponent<SpriteRenderer>();

        MainScript mainScript = new GameObject("MainScript").AddComponent<MainScript>();
        mainScript.obj_skin = new GameObject[8];
        mainScript.obj_Costum = new GameObject[8];
        mainScript.obj_hat = new GameObject[8];
        mainScript.obj_hair = new GameObject[8];

        CountDown countDown = new GameObject("CountDown").AddComponent<CountDown>();
        countDown.CountDownTime = 10;
        countDown.AwaySpeed = 100;
        countDown.countText = countText;
        countDown.background = background;
        countDown.mainScript = mainScript;
        countDown.backgrounds = new List<Sprite> { Load("Background0"), Load("Background1"), Load("Background2") };
        countDown.masks = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            GameObject mask = Child(null, "Mask" + i);
            mask.GetComponent<SpriteRenderer>().sprite = Load("Mask" + i);
            mask.GetComponent<SpriteRenderer>().enabled = false;
            countDown.masks.Add(mask);
        }

        countDown.People = new Peoples[8];
        // Both components share one array, so a Peoples stored through countDown.People is seen by
        // mainScript too.
        mainScript.People = countDown.People;
        // Eight characters times three parts: part p of character n goes to index 3n+p, so
        // character 2's hat sits at index 8.
        countDown.ToBeDisableTheirColider = new GameObject[24];
        for (int n = 0; n < 8; n++)
        {
            GameObject people = new GameObject("People" + n);
            countDown.People[n] = people.AddComponent<Peoples>();
            GameObject[] parts = PartObjects.Select(name => Child(people, name)).ToArray();
            parts[0].AddComponent<Switch_Skins>().obj = parts[0];
            parts[1].AddComponent<test_costums>().obj = parts[1];
            parts[2].AddComponent<Switch_Hats>().obj = parts[2];
            for (int p = 0; p < 3; p++)
            {
                // Colliders start disabled, and EngineLoop drops mouse messages to a part whose
                // collider is off, so no part reacts until something enables them.
                parts[p].AddComponent<BoxCollider2D>().enabled = false;
                countDown.ToBeDisableTheirColider[3 * n + p] = parts[p];
            }
            mainScript.obj_skin[n] = parts[0];
            mainScript.obj_Costum[n] = parts[1];
            mainScript.obj_hat[n] = parts[2];
            mainScript.obj_hair[n] = Child(people, "SpriteHair");
        }

        string[,] targets = { { "WhiteSkin", "Costum1", "NoHat" }, { "YellowSkin", "Costum2", "Hat" }, { "BlackSkin", "Costum3", "Hat" } };
        countDown.AccPeople = new List<Peoples>();
        for (int t = 0; t < 3; t++)
        {
            GameObject target = new GameObject("Target" + t);
            countDown.AccPeople.Add(target.AddComponent<Peoples>());
            for (int p = 0; p < 3; p++)
            {
                Child(target, PartObjects[p]).GetComponent<SpriteRenderer>().sprite = Load(targets[t, p]);
            }
        }

        GameObject audio = new GameObject("Audio");
        audio.AddComponent<Audio>().play = audio.AddComponent<AudioSource>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.AddComponent<SpriteRenderer>();
        if (parent != null)
        {
            child.transform.SetParent(parent.transform);
        }
        return child;
    }

    static Sprite Load(string name)
    {
        return Resources.Load(name, typeof(Sprite)) as Sprite;
    }

    static void Show()
    {
        Console.WriteLine("scene " + EngineLoop.SceneName);
        // Only the test scene has a CountDown, so in the start scene Show prints just the scene
        // line.
        GameObject countDownObject = GameObject.Find("CountDown");
        if (countDownObject == null)
        {
            return;
        }
        CountDown countDown = countDownObject.GetComponent<CountDown>();
        GameObject mask = countDown.masks.Find(m => m.GetComponent<SpriteRenderer>().enabled);
        Console.WriteLine("canvas " + (GameObject.Find("Canvas").GetComponent<Canvas>().enabled ? "shown" : "hidden")
            + ", text \"" + countDown.countText.GetComponent<Text>().text + "\", mask " + (mask == null ? "none" : mask.name)
            + ", background " + SpriteName(countDown.background) + ", SumUpSurvivors " + countDown.SumUpSurvivors);
        foreach (Peoples target in countDown.AccPeople)
        {
            Console.WriteLine(target.gameObject.name + ": " + string.Join(" ", PartObjects.Select(p => SpriteName(target.transform.Find(p).gameObject))));
        }
        for (int n = 0; n < 8; n++)
        {
            GameObject people = countDown.People[n].gameObject;
            string parts = string.Join(", ", PartNames.Select(p => p + " " + SpriteName(Part(n, p)) + " " + ColourText(Part(n, p))));
            // Whether a character takes clicks is judged by the skin's collider alone; the costume
            // and hat colliders are not read here.
            bool clickable = Part(n, "skin").GetComponent<BoxCollider2D>().enabled;
            Console.WriteLine(people.name + " x " + people.transform.position.x.ToString("0.00") + ": " + parts
                + ", hair " + SpriteName(people.transform.Find("SpriteHair").gameObject) + (clickable ? "; takes clicks" : "; takes no clicks"));
        }
    }

    static string SpriteName(GameObject part)
    {
        Sprite sprite = part.GetComponent<SpriteRenderer>().sprite;
        return sprite == null ? "none" : sprite.name;
    }

    static string ColourText(GameObject part)
    {
        Color c = part.GetComponent<SpriteRenderer>().material.color;
        return "(" + string.Join(" ", new[] { c.r, c.g, c.b, c.a }.Select(v => v.ToString("0.0"))) + ")";
    }
}
