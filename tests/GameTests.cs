/*
 * Drives the game only through Program.Begin and Program.Command, the same entry points as typed
 * input, then reads the scene back through GameObject.Find, Program.Part and the fields of
 * CountDown and MainScript. Each test starts with Program.Begin, whose first frame ends by
 * clearing every object and coroutine that an earlier test left in the static EngineLoop.
 * StartGame adds one key press, so the test scene is built and started before a test inspects it,
 * and the times below count from that point. xUnit runs the tests of one class one after another,
 * which this shared static state needs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Every test plays the scenes that play/ builds through its typed commands; frames last 0.02 s.
public class GameTests
{
    /// <summary>
    /// The sprite names the game may give each part. Hats also supplies a hat that differs from a
    /// target's.
    /// </summary>
    static readonly string[] Skins = { "WhiteSkin", "YellowSkin", "BlackSkin" };
    static readonly string[] Costums = { "Costum1", "Costum2", "Costum3" };
    static readonly string[] Hats = { "Hat", "NoHat" };

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    // Leaves the game at the start of round 0.
    static CountDown StartGame()
    {
        Program.Begin();
        Play("key");
        return GameObject.Find("CountDown").GetComponent<CountDown>();
    }

    static SpriteRenderer Renderer(int n, string part)
    {
        return Program.Part(n, part).GetComponent<SpriteRenderer>();
    }

    static Sprite Load(string name)
    {
        // Resources keeps one object per name, so this returns the same Sprite object that the
        // scene uses, and names compare equal.
        return Resources.Load(name, typeof(Sprite)) as Sprite;
    }

    static bool Shows(GameObject gameObject)
    {
        return gameObject.GetComponent<SpriteRenderer>().enabled;
    }

    static bool TakeClicks(CountDown countDown)
    {
        // True only if all 24 parts take clicks. A false result means at least one collider is
        // off, not that all of them are.
        return countDown.ToBeDisableTheirColider.All(part => part.GetComponent<BoxCollider2D>().enabled);
    }

    static bool CanvasShows()
    {
        return GameObject.Find("Canvas").GetComponent<Canvas>().enabled;
    }

    [Fact]
    public void AKeyOnTheStartScreenLoadsTheGame()
    {
        Program.Begin();
        Play("wait 1");
        Assert.Equal("start", EngineLoop.SceneName);
        Play("key");
        Assert.Equal("test", EngineLoop.SceneName);
    }

    [Fact]
    public void AKeyOrAClickPlaysTheSound()
    {
        StartGame();
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Output is captured from here so that only the presses below are counted, and it is
        // restored before asserting.
        Console.SetOut(output);
        // Two plays are expected: one for the key and one for the click, which EngineLoop.Mouse
        // also records as a key press. The waits put each press in its own frame.
        Play("wait 1", "key", "wait 1", "click 0 skin", "wait 1");
        Console.SetOut(console);
        Assert.Equal(2, Regex.Matches(output.ToString(), "Audio: AudioSource plays").Count);
    }

    [Fact]
    public void ThreeRoundsOfMaskCountdownAndJudgingThenTheFinalMask()
    {
        CountDown countDown = StartGame();
        Assert.True(Shows(countDown.masks[0]));
        Assert.False(CanvasShows());
        // Character 0 is moved 5 to the right here and is expected back at its slot, x -12, after
        // 4 s, so the round resets positions.
        countDown.People[0].transform.Translate(new Vector3(5, 0, 0));

        Play("wait 4");
        Assert.Equal("Background0", countDown.background.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(-12f, countDown.People[0].transform.position.x);
        Assert.All(Enumerable.Range(0, 8), n => Assert.Contains(Renderer(n, "skin").sprite.name, Skins));
        Assert.True(Shows(countDown.masks[0]));
        Assert.False(TakeClicks(countDown));

        // Counting from round 0's start, the countdown is expected open by 7 s with mask 0 gone,
        // closed by 18 s, and the next background and mask shown by 22 s.
        Play("wait 3");
        Assert.False(Shows(countDown.masks[0]));
        Assert.True(CanvasShows());
        Assert.True(TakeClicks(countDown));
        Assert.Equal("10 Seconds to Next Check", countDown.countText.GetComponent<Text>().text);

        Play("wait 11");
        Assert.False(TakeClicks(countDown));
        Assert.False(CanvasShows());
        Play("wait 4");
        Assert.Equal("Background1", countDown.background.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Shows(countDown.masks[1]));

        // At 57 s the last of the four masks is expected up, and at 77 s the text is expected to
        // read 0 while clicks stay off.
        Play("wait 35");
        Assert.True(Shows(countDown.masks[3]));
        Assert.False(CanvasShows());
        Play("wait 20");
        Assert.Equal("0 Seconds to Next Check", countDown.countText.GetComponent<Text>().text);
        Assert.False(TakeClicks(countDown));
    }

    [Fact]
    public void EveryCharacterRollsATraitFromEachSet()
    {
        CountDown countDown = StartGame();
        Play("wait 4");
        for (int roll = 0; roll < 5; roll++)
        {
            countDown.mainScript.Produce();
            for (int n = 0; n < 8; n++)
            {
                Assert.Contains(Renderer(n, "skin").sprite.name, Skins);
                Assert.Contains(Renderer(n, "costum").sprite.name, Costums);
                Assert.Contains(countDown.mainScript.obj_hair[n].GetComponent<SpriteRenderer>().sprite.name, new[] { "Hair01", "Hair02", "Hair03" });
                Assert.Equal(Renderer(n, "hat").sprite.name == "Hat" ? 1f : 0f, Renderer(n, "hat").material.color.a);
            }
        }
    }

    [Fact]
    public void EachRoundKeepsItsMatchesAndWalksThemAway()
    {
        CountDown countDown = StartGame();
        // Characters expected to survive each round. Round 0's target is WhiteSkin, Costum1,
        // NoHat, so character 1, which differs only in hat, survives, while 2 (other costume) and
        // 3 (other skin) do not. Round 0 thus judges skin and costume, round 1 skin and hat, and
        // round 2 costume alone.
        int[][] survivors = { new[] { 0, 1 }, new[] { 0, 2 }, new[] { 0, 1, 3 } };
        int counted = 0;
        // Seven seconds in, the countdown is open. Each pass then waits 12 s so the round has been
        // judged, and 6 s more to reach the same point in the next round.
        Play("wait 7");
        for (int round = 0; round < 3; round++)
        {
            string[] target = new[] { "SpriteSkin", "SpriteCostum", "SpriteHat" }
                .Select(p => countDown.AccPeople[round].transform.Find(p).GetComponent<SpriteRenderer>().sprite.name).ToArray();
            // The first entry that differs from the target gives each character exactly the
            // mismatch its index calls for; characters 4 to 7 miss on all three parts.
            string otherSkin = Skins.First(s => s != target[0]);
            string otherCostum = Costums.First(c => c != target[1]);
            string otherHat = Hats.First(h => h != target[2]);
            Dress(0, target[0], target[1], target[2]);
            Dress(1, target[0], target[1], otherHat);
            Dress(2, target[0], otherCostum, target[2]);
            Dress(3, otherSkin, target[1], target[2]);
            for (int n = 4; n < 8; n++)
            {
                Dress(n, otherSkin, otherCostum, otherHat);
            }

            Play("wait 12");
            counted += survivors[round].Length;
            // SumUpSurvivors keeps adding across rounds, so it is expected to read 2, then 4, then
            // 7.
            Assert.Equal(counted, countDown.SumUpSurvivors);
            for (int n = 0; n < 8; n++)
            {
                // Character n rests at x -12 + 1.5n, so character 3 rests at -7.5. Survivors are
                // expected to have walked more than 0.5 to the left of their slot.
                float slot = -12f + 1.5f * n;
                if (survivors[round].Contains(n))
                {
                    Assert.True(countDown.People[n].transform.position.x < slot - 0.5f);
                }
                else
                {
                    Assert.Equal(slot, countDown.People[n].transform.position.x);
                }
                Assert.False(countDown.People[n].survive);
            }
            Play("wait 6");
        }
    }

    static void Dress(int n, string skin, string costum, string hat)
    {
        Renderer(n, "skin").sprite = Load(skin);
        Renderer(n, "costum").sprite = Load(costum);
        Renderer(n, "hat").sprite = Load(hat);
    }

    [Fact]
    public void ClicksCycleThePartsOnlyOnceTheCountdownOpens()
    {
        StartGame();
        Play("wait 4");
        Dress(0, "BlackSkin", "Costum3", "Hat");
        // At 4 s the colliders are still off, so these clicks reach no switcher and the dressed
        // sprites stay as set.
        Play("click 0 skin", "click 0 costum", "click 0 hat");
        Assert.Equal(new[] { "BlackSkin", "Costum3", "Hat" }, new[] { "skin", "costum", "hat" }.Select(p => Renderer(0, p).sprite.name));

        Play("wait 3");
        string[][] cycles =
        {
            new[] { "skin", "WhiteSkin", "YellowSkin", "BlackSkin" },
            new[] { "costum", "Costum1", "Costum2", "Costum3" },
            new[] { "hat", "NoHat", "Hat" }
        };
        // Each cycle starts from the dressed sprite and ends back on it after one click per
        // sprite, for example BlackSkin to WhiteSkin, YellowSkin, then BlackSkin.
        foreach (string[] cycle in cycles)
        {
            foreach (string sprite in cycle.Skip(1))
            {
                Play("click 0 " + cycle[0]);
                Assert.Equal(sprite, Renderer(0, cycle[0]).sprite.name);
            }
        }
    }

    [Fact]
    public void HoverBrightensPartsAndShowsAHiddenHat()
    {
        StartGame();
        Play("wait 7");
        foreach (string part in new[] { "skin", "costum" })
        {
            Play("hover 0 " + part);
            Color c = Renderer(0, part).material.color;
            // Hovering is expected to set red, green and blue to 1.1, compared to three decimal
            // places; leaving is expected to restore 1.
            Assert.All(new[] { c.r, c.g, c.b }, v => Assert.Equal(1.1f, v, 3));
            Play("leave 0 " + part);
            c = Renderer(0, part).material.color;
            Assert.All(new[] { c.r, c.g, c.b }, v => Assert.Equal(1f, v, 3));
        }

        Renderer(0, "hat").sprite = Load("NoHat");
        Renderer(0, "hat").material.color = new Color(1, 1, 1, 0);
        Play("hover 0 hat");
        Assert.Equal(1f, Renderer(0, "hat").material.color.a);
        Play("leave 0 hat");
        Assert.Equal(0f, Renderer(0, "hat").material.color.a);

        // A hovered click turns NoHat into Hat, so after leaving, the hat stays fully shown. The
        // second click turns it back, and after that only red, green and blue are checked.
        Play("hover 0 hat", "click 0 hat", "leave 0 hat");
        Assert.Equal(new Color(1, 1, 1, 1), Renderer(0, "hat").material.color);
        Play("hover 0 hat", "click 0 hat", "leave 0 hat");
        Color hat = Renderer(0, "hat").material.color;
        Assert.All(new[] { hat.r, hat.g, hat.b }, v => Assert.Equal(1f, v, 3));
    }

    [Fact]
    public void Level1FlagsTheCharactersWearingCostum03AsSurvivors()
    {
        CountDown countDown = StartGame();
        foreach (Peoples people in countDown.People)
        {
            people.survive = true;
        }
        // Only characters 1 and 6 wear Costum03, and level1 is expected to clear survive on every
        // other character.
        countDown.People[1].Costum03 = true;
        countDown.People[6].Costum03 = true;
        countDown.mainScript.level1();
        Assert.Equal(new[] { 1, 6 }, Enumerable.Range(0, 8).Where(n => countDown.People[n].survive));
    }
}
