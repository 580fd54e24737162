/*
 * Runs a picture-matching round: a question image (srQ1) and three answer images, one of which
 * shows the question's sprite number. refreshValues draws the numbers, setSecondRnd and getRandNo
 * pick two distractors and the slot that holds the match, and getSprite maps each number to one of
 * the twenty sprite fields. Click_Event routes UI input: picking an answer stores its image in
 * ftSr and calls checkMatch, which updates correctCount, plays sounds and animations, and starts a
 * new round. After six net correct picks a praise animation appears, and its sprite steps through
 * four levels via greatCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

using UnityEngine.UI;

public class Find : MonoBehaviour
{
    public GameObject[] Links;
    public GameObject srAniA1;
    public GameObject srAniA2;
    public GameObject srAniA3;
    public GameObject srAniQ1;

    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    public Sprite sprite4;
    public Sprite sprite5;
    public Sprite sprite6;
    public Sprite sprite7;
    public Sprite sprite8;
    public Sprite sprite9;
    public Sprite sprite10;
    public Sprite sprite11;
    public Sprite sprite12;
    public Sprite sprite13;
    public Sprite sprite14;
    public Sprite sprite15;
    public Sprite sprite16;
    public Sprite sprite17;
    public Sprite sprite18;
    public Sprite sprite19;
    public Sprite sprite20;

    public AudioClip one;
    public AudioClip two;
    public AudioClip three;
    public AudioClip four;
    public AudioClip five;
    public AudioClip six;
    public AudioClip seven;
    public AudioClip eight;
    public AudioClip nine;
    public AudioClip ten;
    public AudioClip ele;
    public AudioClip twel;
    public AudioClip thirtin;
    public AudioClip fourtin;
    public AudioClip fiftin;
    public AudioClip sixtin;
    public AudioClip seventin;
    public AudioClip eighttin;
    public AudioClip ninetin;
    public AudioClip twenty;

    private Image srA1;
    private Image srA2;
    private Image srA3;
    private Image srQ1;
    /// <summary>
    /// The answer image the player just picked. Click_Event sets it right before checkMatch, and
    /// checkMatch clears it on both outcomes, so checkMatch does nothing when it is null.
    /// </summary>
    private Image ftSr;

    public AudioClip aduMatch;
    public AudioClip aduNotMatch;

    public GameObject matchCorrectAni;
    public GameObject matchIncorrectAni;
    public GameObject matchGreatAni;

    public Sprite matchGoodSpr;
    public Sprite matchVeryGoodSpr;
    public Sprite matchGreatSpr;
    public Sprite matchExcellentSpr;

    public AudioClip Aud1, Aud2, Aud3, Aud4, Aud5, Aud6, Aud7, Aud8, Aud9, Aud10;
    public Image _BG_Monkey;

    /// <summary>
    /// Net score toward the praise animation: up one per correct pick, down one per wrong pick (it
    /// can go negative), and back to 0 once it passes 5.
    /// </summary>
    private int correctCount;
    /// <summary>
    /// Which praise sprite setGreatSprite shows next, cycling 0 to 3. It is not reset between
    /// rounds.
    /// </summary>
    private int greatCount;
    /// <summary>
    /// Picks where the matching answer goes in the next round (0 to 5). The field starts at 0, so
    /// the first round puts the match in A1.
    /// </summary>
    private int sendSecondLevel;

    RuntimePlatform platform = Application.platform;

    // Use this for initialization
    void Start()
    {
        

        // Cached because checkMatch and Click_Event read the enabled flag and sprite of these
        // images on every pick.
        srA1 = srAniA1.GetComponent<Image>();
        srA2 = srAniA2.GetComponent<Image>();
        srA3 = srAniA3.GetComponent<Image>();
        srQ1 = srAniQ1.GetComponent<Image>();


        matchCorrectAni.SetActive(false);
        matchIncorrectAni.SetActive(false);
        matchGreatAni.SetActive(false);

        refreshValues();
    }

    // Update is called once per frame
    void Update()
    {
    }

    string checkTouch(Vector3 pos)
    {
        // convert given pos from screen point to world point
        var wp = Camera.main.ScreenToWorldPoint(pos);

        // convert given world point from vec3 to vec2
        var touchPos = new Vector2(wp.x, wp.y);

        // create a hit variable to store the result of the touch raycast
        var hit = Physics2D.OverlapPoint(touchPos);

        // if there's something was hit, return its name else return empty string
        return hit ? hit.transform.gameObject.name : string.Empty;
    }

    /// <summary>
    /// DOFade tweens the Image's alpha over 0.5 seconds: true fades the monkey background in, false
    /// fades it out.
    /// </summary>
    public void setBGforMonkey(bool fade)
    {
        if(fade)
        {
            _BG_Monkey.DOFade(1f, 0.5f);
        }
        else
        {
            _BG_Monkey.DOFade(0f, 0.5f);
        }
        
    }

    /// <summary>
    /// Scores the image in ftSr by comparing its sprite reference with the question's. Example:
    /// correctCount is 5 and the pick is right, so the else branch fades the background in and the
    /// count becomes 6. No refresh runs, and the block at the end shows the praise animation and
    /// resets the count to 0.
    /// </summary>
    void checkMatch()
    {
        if (ftSr != null)
        {
            if (ftSr.sprite == srQ1.sprite)
            {
                // Below five, each correct pick shows the correct-answer animation from its first
                // frame and fades the monkey background out.
                if (correctCount < 5)
                {
                    matchCorrectAni.SetActive(true);
                    var anim = matchCorrectAni.GetComponentInChildren<Animator>();
                    anim.Play(0);
                    setBGforMonkey(false);
                }
                else
                {
                    setBGforMonkey(true);
                    matchCorrectAni.SetActive(false);
                }
              
               
                playAncAudio();
                // Hides the chosen image. When refreshValues runs next it turns it back on; after
                // the sixth net correct pick it stays hidden.
                ftSr.enabled = false;
                ftSr = null;

                correctCount++;

                // Up to five a new round starts at once. At six the images stay for the praise
                // block below.
                if (correctCount <= 5)
                {
                    refreshValues();
                }
                    

            }
            else
            {
                // A wrong pick plays Aud10 and leaves the image visible, so the player can try the
                // other answers.
                GetComponent<AudioSource>().PlayOneShot(Aud10, 35f);
                ftSr = null;
                correctCount--;
            }
        }


        // Hides all four images so that only the praise animation shows. A later refreshValues
        // call, from Click_Event index 0, hides the praise animation and brings the images back.
        if (correctCount > 5)
        {
            srQ1.enabled = false;
            srA1.enabled = false;
            srA2.enabled = false;
            srA3.enabled = false;
            setGreatSprite();
            
            matchGreatAni.SetActive(true);

            var anim = matchGreatAni.GetComponentInChildren<Animator>();
            anim.Play(0);

            correctCount = 0;
        }
    }


    /// <summary>
    /// Plays one of nine praise clips at random.
    /// </summary>
    void playAncAudio()
    {
        // Integer Random.Range excludes its max, so this yields 1 to 9, one value per case below.
        int ancNo = UnityEngine.Random.Range(1, 10);

        switch (ancNo)
        {
            case 1:
                GetComponent<AudioSource>().PlayOneShot(Aud1, 35f);
                break;
            case 2:
                GetComponent<AudioSource>().PlayOneShot(Aud2, 35f);
                break;
            case 3:
                GetComponent<AudioSource>().PlayOneShot(Aud3, 35f);
                break;
            case 4:
                GetComponent<AudioSource>().PlayOneShot(Aud4, 35f);
                break;
            case 5:
                GetComponent<AudioSource>().PlayOneShot(Aud5, 35f);
                break;
            case 6:
                GetComponent<AudioSource>().PlayOneShot(Aud6, 35f);
                break;
            case 7:
                GetComponent<AudioSource>().PlayOneShot(Aud7, 35f);
                break;
            case 8:
                GetComponent<AudioSource>().PlayOneShot(Aud8, 35f);
                break;
            case 9:
                GetComponent<AudioSource>().PlayOneShot(Aud9, 35f);
                break;
        }
    }


    /// <summary>
    /// Puts the next praise sprite on the praise image in the order good, very good, great,
    /// excellent, then wraps back to good.
    /// </summary>
    void setGreatSprite()
    {
        Image imgGreat = matchGreatAni.GetComponent<Image>();

        switch (greatCount)
        {
            case 0:
                imgGreat.sprite = matchGoodSpr;
                greatCount = 1;
                break;
            case 1:
                imgGreat.sprite = matchVeryGoodSpr;
                greatCount = 2;
                break;
            case 2:
                imgGreat.sprite = matchGreatSpr;
                greatCount = 3;
                break;

            case 3:
                imgGreat.sprite = matchExcellentSpr;
                greatCount = 0;
                break;


        }
    }

    IEnumerator WaitAndCallback(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    /// <summary>
    /// Starts a new round: hides the praise animation, draws a question number, puts its sprite on
    /// the question image, fills the three answers, and restarts every Animator from its first
    /// state.
    /// </summary>
    void refreshValues()
    {
        int purchaseStatus = PlayerPrefs.GetInt("Purchsed123", 0);

        purchaseStatus = 11;

        //will hide the two stars, three stars and five star animations
        matchGreatAni.SetActive(false);

        // Gives 1 to 9. Because purchaseStatus is 11 at this point, the branch below replaces it
        // with 1 to 20.
        int firstRand = UnityEngine.Random.Range(1, 10);


        if (purchaseStatus == 11) //already purchased
        {
            firstRand = UnityEngine.Random.Range(1, 21);
        }




        Image srAniQ1Img = srAniQ1.GetComponent<Image>();
        srAniQ1Img.enabled = true;
        // getSprite maps the number to sprite1 through sprite20.
        srAniQ1Img.sprite = getSprite(firstRand);
        Animator animateQ1 = srAniQ1.GetComponentInChildren<Animator>();
        animateQ1.Play(0);


        int firstNo = 0;
        int secondNo = 0;
        int thirdNo = 0;
        // Returns the three answer numbers in slot order. One of them equals firstRand.
        setSecondRnd(firstRand, out firstNo, out secondNo, out thirdNo);



        //initial image
        Image srAniA1Img = srAniA1.GetComponent<Image>();
        srAniA1Img.enabled = true;
        srAniA1Img.sprite = getSprite(firstNo);


        //random image          
        Image srAniA2Img = srAniA2.GetComponent<Image>();
        srAniA2Img.enabled = true;
        srAniA2Img.sprite = getSprite(secondNo);




        //random image
        Image srAniA3Img = srAniA3.GetComponent<Image>();
        srAniA3Img.enabled = true;
        srAniA3Img.sprite = getSprite(thirdNo);




        //animation trigger 
        //A1 animation
        Animator animateA1 = srAniA1.GetComponentInChildren<Animator>();
        animateA1.Play(0);
        //A2 animation
        Animator animateA2 = srAniA2.GetComponentInChildren<Animator>();
        animateA2.Play(0);
        //A3 animation
        Animator animateA3 = srAniA3.GetComponentInChildren<Animator>();
        animateA3.Play(0);

    }




    /// <summary>
    /// Places the question number fst in one of three slots and fills the other two with distinct
    /// distractors. The six branches cover all six orders of (match, distractor 1, distractor 2).
    /// Each branch also draws a fresh sendSecondLevel for the next round.
    /// </summary>
    void setSecondRnd(int fst, out int rfst, out int rsnd, out int rtrd)
    {

       
       int purchaseStatus = PlayerPrefs.GetInt("Purchsed123", 0);
        purchaseStatus = 11;

        // C# requires out parameters to be assigned on every path, and the if chain below has no
        // final else.
        rfst = fst;
        rsnd = getRandNo(fst, 1);
        rtrd = getRandNo(fst, 2);

        // Match slot by value: 0 and 5 put it in A1, 1 and 3 in A2, 2 and 4 in A3.
        if(sendSecondLevel==0)
        {
            rfst = fst;
            rsnd = getRandNo(fst, 1);
            rtrd = getRandNo(fst, 2);
            sendSecondLevel = UnityEngine.Random.Range(0,6);
        }
        else if(sendSecondLevel==1)
        {
            rfst = getRandNo(fst, 2);
            rsnd = fst;
            rtrd = getRandNo(fst, 1);
            sendSecondLevel = UnityEngine.Random.Range(0, 6);
        }
        else if(sendSecondLevel==2)
        {
            rfst = getRandNo(fst, 1);
            rsnd = getRandNo(fst, 2);
            rtrd = fst;
            sendSecondLevel = UnityEngine.Random.Range(0, 6);
        }
        else if(sendSecondLevel==3)
        {
            rfst = getRandNo(fst, 1);
            rsnd = fst;
            rtrd = getRandNo(fst, 2);
            sendSecondLevel = UnityEngine.Random.Range(0, 6);
        }
        else if (sendSecondLevel == 4)
        {
            rfst = getRandNo(fst, 2);
            rsnd = getRandNo(fst, 1);
            rtrd = fst;
            sendSecondLevel = UnityEngine.Random.Range(0, 6);
        }
        else if (sendSecondLevel == 5)
        {
            rfst = fst;
            rsnd = getRandNo(fst, 2);
            rtrd = getRandNo(fst, 1);
            sendSecondLevel = UnityEngine.Random.Range(0, 6);
        }

       
    }


    /// <summary>
    /// Returns a distractor that differs from fstNo. With purchaseStatus at 11, genNo 1 draws from
    /// 1 to 9 and any other genNo from 11 to 20. The two distractors therefore never equal each
    /// other, and neither can be 10.
    /// </summary>
    int getRandNo(int fstNo, int genNo)
    {
        int purchaseStatus = PlayerPrefs.GetInt("Purchsed123", 0);
        purchaseStatus = 11;

        int rndNo = 1;
        // Draws again while the value equals the question number. Example: if fstNo is 7 and genNo
        // is 1, any draw of 7 repeats. If fstNo is 10, neither range can hit it, so one draw is
        // enough.
        do
        {
            if (genNo == 1)
            {
                rndNo = UnityEngine.Random.Range(1, 5);
                if (purchaseStatus == 11) //already purchased
                {
                    rndNo = UnityEngine.Random.Range(1, 10);
                }
            }
            else
            {
                rndNo = UnityEngine.Random.Range(6, 10);

                if (purchaseStatus == 11) //already purchased
                {
                    rndNo = UnityEngine.Random.Range(11, 21);
                }
            }
        }
        while (rndNo == fstNo);
        

        return rndNo;

    }

    /// <summary>
    /// Maps 1 to 20 onto the matching sprite field.
    /// </summary>
    Sprite getSprite(int spriteNo)
    {
        // Any number outside 1 to 20 falls through the switch and returns sprite1.
        Sprite rndSpr = sprite1;

        switch (spriteNo)
        {
            case 1:
                rndSpr = sprite1;
                break;

            case 2:
                rndSpr = sprite2;
                break;

            case 3:
                rndSpr = sprite3;
                break;

            case 4:
                rndSpr = sprite4;
                break;

            case 5:
                rndSpr = sprite5;
                break;

            case 6:
                rndSpr = sprite6;
                break;

            case 7:
                rndSpr = sprite7;
                break;

            case 8:
                rndSpr = sprite8;
                break;

            case 9:
                rndSpr = sprite9;
                break;

            case 10:
                rndSpr = sprite10;
                break;

            case 11:
                rndSpr = sprite11;
                break;

            case 12:
                rndSpr = sprite12;
                break;

            case 13:
                rndSpr = sprite13;
                break;

            case 14:
                rndSpr = sprite14;
                break;

            case 15:
                rndSpr = sprite15;
                break;

            case 16:
                rndSpr = sprite16;
                break;

            case 17:
                rndSpr = sprite17;
                break;

            case 18:
                rndSpr = sprite18;
                break;

            case 19:
                rndSpr = sprite19;
                break;

            case 20:
                rndSpr = sprite20;
                break;


        }

        return rndSpr;
    }

    /// <summary>
    /// Plays the spoken clip for the sprite by comparing references against sprite1 to sprite20 in
    /// order. The first match wins, and a sprite that matches none plays nothing.
    /// </summary>
    void PlayAudio(Sprite caseSprite)
    {
        if (caseSprite == sprite1)
            GetComponent<AudioSource>().PlayOneShot(one, 35f);
        else if (caseSprite == sprite2)
            GetComponent<AudioSource>().PlayOneShot(two, 35f);
        else if (caseSprite == sprite3)
            GetComponent<AudioSource>().PlayOneShot(three, 35f);
        else if (caseSprite == sprite4)
            GetComponent<AudioSource>().PlayOneShot(four, 35f);
        else if (caseSprite == sprite5)
            GetComponent<AudioSource>().PlayOneShot(five, 35f);
        else if (caseSprite == sprite6)
            GetComponent<AudioSource>().PlayOneShot(six, 35f);
        else if (caseSprite == sprite7)
            GetComponent<AudioSource>().PlayOneShot(seven, 35f);
        else if (caseSprite == sprite8)
            GetComponent<AudioSource>().PlayOneShot(eight, 35f);
        else if (caseSprite == sprite9)
            GetComponent<AudioSource>().PlayOneShot(nine, 35f);
        else if (caseSprite == sprite10)
            GetComponent<AudioSource>().PlayOneShot(ten, 35f);
        else if (caseSprite == sprite11)
            GetComponent<AudioSource>().PlayOneShot(ele, 35f);
        else if (caseSprite == sprite12)
            GetComponent<AudioSource>().PlayOneShot(twel, 35f);
        else if (caseSprite == sprite13)
            GetComponent<AudioSource>().PlayOneShot(thirtin, 35f);
        else if (caseSprite == sprite14)
            GetComponent<AudioSource>().PlayOneShot(fourtin, 35f);
        else if (caseSprite == sprite15)
            GetComponent<AudioSource>().PlayOneShot(fiftin, 35f);
        else if (caseSprite == sprite16)
            GetComponent<AudioSource>().PlayOneShot(sixtin, 35f);
        else if (caseSprite == sprite17)
            GetComponent<AudioSource>().PlayOneShot(seventin, 35f);
        else if (caseSprite == sprite18)
            GetComponent<AudioSource>().PlayOneShot(eighttin, 35f);
        else if (caseSprite == sprite19)
            GetComponent<AudioSource>().PlayOneShot(ninetin, 35f);
        else if (caseSprite == sprite20)
            GetComponent<AudioSource>().PlayOneShot(twenty, 35f);

    }

    /// <summary>
    /// Dispatches UI actions by index: 0 starts a new round, 1 loads the Home scene, 2 to 4 pick
    /// answer A1 to A3, and 5 speaks the question's sprite.
    /// </summary>
    public void Click_Event(int index)
    {
        switch (index)
        {
            case 0:
                refreshValues();


                break;
            case 1:
                AdmobAds.showAds();
                SceneManager.LoadScene("Home");
                break;
            case 2:
                // Hidden answers ignore clicks. That covers one just marked correct before the
                // refresh and all of them after the praise animation.
                if (srA1.enabled)
                {
                    ftSr = srA1;
                    checkMatch();
                }

                break;
            case 3:
                if (srA2.enabled)
                {
                    ftSr = srA2;
                    checkMatch();
                }
                break;
            case 4:
                if (srA3.enabled)
                {
                    ftSr = srA3;
                    checkMatch();
                }
                break;
            // Plays the clip paired with whichever sprite the question image shows right now.
            case 5:
                //Fetch the audio based on Sprite

                   PlayAudio(srQ1.sprite);

             break;



            default:
                break;
        }
    }
}
