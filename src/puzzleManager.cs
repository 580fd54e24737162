/*
 * Runs a picture addition puzzle. generateQuestion picks two question pictures at random, puts the
 * sprite for their sum in a random answer slot, and fills the other slots with different answer
 * sprites. Each answer object is named after its number, and checkAnswer compares the clicked
 * object's name with the stored sum. A right answer hides the puzzle screen; a wrong one draws a
 * new question.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class puzzleManager : MonoBehaviour {



    //Questions
    public Sprite[] ques;

    // answers;
    public Sprite[] ans;

    //UI references
    public Image[] Q_images;
    public Image[] Ans_images;

    public int currentAnswer;

    public GameObject puzzleScreen;

    public List<Sprite> ques_List = new List<Sprite>();
    /// <summary>
    /// Filled from ans in Start; its Count limits the distractor indices, so generateQuestion must
    /// not run before Start.
    /// </summary>
    public List<Sprite> Ans_List = new List<Sprite>();

    // Use this for initialization
    void Start () {
        for(int x = 0; x < ans.Length; x++)
        Ans_List.Add(ans[x]);

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void generateQuestion()
    {
        int no1 = Random.Range(0, ques.Length);
        int no2 = Random.Range(0, ques.Length);

        Q_images[0].sprite = ques[no1];
        Q_images[1].sprite = ques[no2];

        // Picture indices count from 1, so the sum runs from 2 to twice ques.Length, and ans needs
        // that many entries. Example: no1 = 2 and no2 = 4 give 3 + 5 = 8, shown with ans[7].
        int Ans = (no1 + 1) + (no2 + 1);
        currentAnswer = Ans;
        // The int overload excludes the upper bound, so the slot is 0, 1 or 2; Ans_images needs at
        // least three entries.
        int correctAnsPos = Random.Range(0, 3);

        Ans_images[correctAnsPos].sprite = ans[Ans - 1];
        Debug.Log("Reseult = " + Ans.ToString());
        // The object name holds the slot's number, which is what checkAnswer compares.
        Ans_images[correctAnsPos].gameObject.name = Ans.ToString();
        for (int i = 0; i < Ans_images.Length; i++)
        {


            if (i != correctAnsPos)
            {
                int opts;
                do
                {
                    // Draws again until the index differs from the correct answer's index.
                    opts = Random.Range(0, Ans_List.Count);
                } while (Ans - 1 == opts);

                Ans_images[i].sprite = ans[opts];
                Debug.Log("Image no = " + i.ToString());

                Debug.Log("Opts = " + opts.ToString());
                // Names store the index plus one, the same numbering as the correct answer.
                Ans_images[i].gameObject.name = (opts+1).ToString();
            }
        }
        
    }

    public void checkAnswer(GameObject btn)
    {
        if (btn.name == currentAnswer.ToString())
        {
            AnswerCOrrect();
        }
        else
        {
            OnAnswerWrong();
        }
    }

    public void AnswerCOrrect()
    {
        //Reward the player
        Debug.Log("Answer correct!");
        puzzleScreen.SetActive(false);
    }

    public void OnAnswerWrong()
    {
        //Punish player
        Debug.Log("Answer wrong!");
        // A wrong choice draws a fresh question instead of letting the player try again.
        generateQuestion();
    }


}
