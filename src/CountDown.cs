/*
 * Runs three timed rounds and then a closing screen. Start calls LevelStart, which for rounds 0 to
 * 2 starts two coroutines in the same frame. In showMask, the canvas is hidden; after 4 seconds
 * the background is swapped, the figures are lined up and mainScript rolls new looks; the round's
 * mask then shows for 3 more seconds. TimeCount waits those same 7 seconds, enables the colliders
 * for the countdown and then calls TimeUp. JudgeTheSurvivor compares each figure with the round's
 * target in AccPeople, walks matches off to the left, advances round and calls LevelStart again.
 * Round 3 only shows the last mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;
using Text = UnityEngine.UI.Text;


public class CountDown : MonoBehaviour {
    [Range(5, 100)] public int CountDownTime;

    public GameObject countText;
    /// <summary>
    /// Colliders on these objects are on only while the countdown runs, and each object needs a
    /// BoxCollider2D.
    /// </summary>
    public GameObject[] ToBeDisableTheirColider;
    public ScriptableObject[] test;
    public Peoples[] People;

    public MainScript mainScript;

    private string thisAccSkin;
    private string thisAccCus;
    private string thisAccHat;

    /// <summary>
    /// Holds one target figure per round: entry N supplies the sprite names that round N is judged
    /// against.
    /// </summary>
    public List<Peoples> AccPeople;

    /// <summary>
    /// LevelStart and showMask both read this field instead of their parameters, so it alone
    /// decides the round.
    /// </summary>
    private int round = 0;
    /// <summary>
    /// Keeps a running total of matches over all rounds, and nothing shown resets it.
    /// </summary>
    public int SumUpSurvivors = 0;

    public float AwaySpeed;

    /// <summary>
    /// Indexed by round, so it needs entries 0 to 3; backgrounds needs entries 0 to 2.
    /// </summary>
    public List<GameObject> masks;

    public List<Sprite> backgrounds;

    public GameObject background;

    void Start() {
        LevelStart(0);
        // By the time this runs, showMask's first step has already hidden the canvas. Mask 0 is
        // therefore visible from the first frame until showMask turns it off at 7 seconds.
        masks[round].GetComponent<SpriteRenderer>().enabled = true;
    }


  private void LevelStart(int round_start) {
        // The argument is overwritten with the field, so the value passed has no effect; a round
        // of 4 or more starts nothing.
        round_start = round;
        if (round_start<=2)
        {
            StartCoroutine(showMask(round_start));
            Debug.Log("start+" + round_start);
            // Starts in the same frame as showMask, so both coroutines count from the same moment.
            StartCoroutine(TimeCount(CountDownTime));
            Debug.Log("start2+" + round_start);
        }
        else if (round_start == 3)
        {
            Debug.Log("123456");
            StartCoroutine(showMask(round_start));
        }
        
  
    }

    IEnumerator TimeCount(int time) {
        Debug.Log("时间节点Time1"+round);
        // Matches showMask's 4 + 3 seconds of waiting, so the colliders come on as the mask is
        // hidden and the canvas returns.
        yield return new WaitForSeconds(7);
        Debug.Log("时间节点Timr2"+round);
        for (int i = 0; i < ToBeDisableTheirColider.Length; i++)
        {
            ToBeDisableTheirColider[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        // The bound is inclusive: with CountDownTime 5 the text reads 5, 4, 3, 2, 1, 0, a second
        // each, so the countdown lasts 6 seconds.
        for (int i = 0; i <= time; i++) {
            int timeleft = time - i;
            countText.GetComponent<Text>().text = timeleft + " Seconds to Next Check";
            yield return new WaitForSeconds(1);
        } 
        for (int i = 0; i < ToBeDisableTheirColider.Length; i++)
        {
            ToBeDisableTheirColider[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        // TimeUp leads to JudgeTheSurvivor, which calls LevelStart, so each round's TimeCount
        // chains into the next round.
        TimeUp();
    }

    private void LoadBackground(int round)
    {
        background.GetComponent<SpriteRenderer>().sprite = backgrounds[round];
    }

    IEnumerator showMask(int round_Mask)
        
    {
        // As in LevelStart, the field replaces the argument.
        round_Mask = round;
        if (round_Mask<=2)
        {
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;

            Debug.Log("时间节点show1" + round_Mask);

            yield return new WaitForSeconds(4);

            // The background, positions and new looks all change while the canvas is hidden and
            // before the mask appears.
            LoadBackground(round_Mask);
            resetPositions();
            mainScript.Produce();
            
            // A GameObject named Canvas must exist, since it is looked up by name on each call; it
            // stays hidden while the mask shows.
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            masks[round_Mask].GetComponent<SpriteRenderer>().enabled = true;
            Debug.Log("时间节点show2" + round_Mask);

            yield return new WaitForSeconds(3);

            
            masks[round_Mask].GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;

            Debug.Log("时间节点show3" + round_Mask);
           
           

        }
        else if (round_Mask == 3) 
        {
            // Final screen: after 3 seconds the last mask stays on with the canvas hidden, and no
            // further round starts.
            yield return new WaitForSeconds(3);

            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            masks[round_Mask].GetComponent<SpriteRenderer>().enabled = true;
        }
            
        
            
    }

    private void resetPositions()
    {
        // Eight slots sit 1.5 units apart along y = -4.8, from x = -12 to x = -1.5. People must
        // hold at most eight entries or positions[i] is out of range.
        List<Vector3> positions = new List<Vector3>();
        positions.Add(new Vector3( -12f, -4.8f, -0.1f));
        positions.Add(new Vector3(-10.5f, -4.8f, -0.1f));
        positions.Add(new Vector3(-9f, -4.8f, -0.1f));
        positions.Add(new Vector3(-7.5f, -4.8f, -0.1f));
        positions.Add(new Vector3(-6f, -4.8f, -0.1f));
        positions.Add(new Vector3(-4.5f, -4.8f, -0.1f));
        positions.Add(new Vector3(-3f, -4.8f, -0.1f));
        positions.Add(new Vector3(-1.5f, -4.8f, -0.1f));
        for (int i = 0; i < People.GetLength(0); i++)
        {
            People[i].transform.position = positions[i];
        }
    }

    private void TimeUp() {
        Debug.Log("entered time up"+round);
        
        JudgeTheSurvivor(round);
    }

    public void JudgeTheSurvivor(int round1)
    {
        // Traits are compared by sprite name, so judging depends on the names of the sprites
        // MainScript assigns.
        thisAccSkin=AccPeople[round1].transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
        thisAccCus = AccPeople[round1].transform.Find("SpriteCostum").GetComponent<SpriteRenderer>().sprite.name;
        thisAccHat = AccPeople[round1].transform.Find("SpriteHat").GetComponent<SpriteRenderer>().sprite.name;
        


        Debug.Log("entered judge");
        // Round 0 matches skin and costume, round 1 matches skin and hat, and round 2 matches
        // costume alone. Any other round judges nobody but still advances.
        if (round1 == 0)
        {
            foreach (Peoples people in People)
            {


                string skinName = people.transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
                string costumName = people.transform.Find("SpriteCostum").GetComponent<SpriteRenderer>().sprite.name;

                if (skinName == thisAccSkin && costumName == thisAccCus)
                {
                    
                    people.survive=true;
                    
                }
                // A figure whose survive flag was already true is also counted. The flag is
                // cleared after counting so it does not carry into the next round.
                if (people.survive)
                {
                    SumUpSurvivors++;
                    StartCoroutine(AccPeopleMove(people));

                    people.survive = false;
                    

                }



            }
        }
        else if (round1 == 1) {
            foreach (Peoples people in People) {

              


                string skinName = people.transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
                string hatName = people.transform.Find("SpriteHat").GetComponent<SpriteRenderer>().sprite.name;
               
                if (skinName == thisAccSkin && hatName == thisAccHat)
                {
                    
                   
                    people.survive = true;
                    
                }
                if (people.survive)
                {
                    SumUpSurvivors++;
                    StartCoroutine(AccPeopleMove(people));
                    people.survive = false ;
                    
                }
                
            }
    }
        else if (round1 == 2)
        {
            foreach (Peoples people in People)
            {
               
                
                
                string costumName = people.transform.Find("SpriteCostum").GetComponent<SpriteRenderer>().sprite.name;
                string skinName = people.transform.Find("SpriteSkin").GetComponent<SpriteRenderer>().sprite.name;
              
                if (costumName == thisAccCus)
                {
                    
                   
                    people.survive = true;
                }
                if (people.survive)
                {
                    SumUpSurvivors++;
                    StartCoroutine(AccPeopleMove(people));
                    people.survive = false;
                   
                }
                
            }
        }

       // Judging round 2 advances round to 3, which LevelStart turns into the closing mask.
       round++;
        LevelStart(round);
        Debug.Log("第几次:" + round1);
    }
   
    IEnumerator AccPeopleMove(Peoples person)
    {
        
        // Runs 17 steps, 0.2 seconds apart, for about 3.4 seconds. Each step moves left by 0.1 ×
        // AwaySpeed × that frame's deltaTime; with AwaySpeed 10 and deltaTime 0.016, a step is
        // 0.016 units and the walk totals 0.272.
        for (int i = 0; i <= 16; i++)
        {
            person.transform.Translate(new Vector3(-0.1f, 0, 0) * AwaySpeed*Time.deltaTime);
            yield return new WaitForSeconds(0.2f);
        }
    }
    
}
