/*
 * Drives a tap-to-answer round in which one question image and three answer images are shown, and
 * each tapped answer is judged by its sprite name. refreshValues picks a question number.
 * setSecondRnd and getRandNo then build three answer numbers, one of them the question number
 * minus one, and getSprite turns each into a sprite. Click_Event routes button taps: an answer tap
 * stores the tapped image in ftSr and calls checkMatch, which updates correctCount, plays feedback
 * clips and animations and starts the next round. After six net correct taps the cells are hidden
 * and a rotating praise sprite is shown until refreshValues runs again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class BeforeScript: MonoBehaviour {

    #region Public variables

    /// <summary>
    /// Answer cell objects. Each needs an Image, which Start caches, and a child Animator, which
    /// refreshValues replays every round.
    /// </summary>
    public GameObject srAniA1;
    public GameObject srAniA2;
    public GameObject srAniA3;

    /// <summary>
    /// Question cells. Only srAniQ1's sprite changes per round; srAniQ2 is re-enabled and
    /// re-animated with whatever sprite it already has.
    /// </summary>
    public GameObject srAniQ1;
    public GameObject srAniQ2;

    #endregion

    #region Audio models

    /// <summary>
    /// Number clips chosen by PlayAudio, which matches the question sprite's name against spriteQ1
    /// to spriteQ20 in order; one pairs with spriteQ1 and twenty with spriteQ20.
    /// </summary>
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

    #endregion

    #region Image variables

    /// <summary>
    /// Images cached from the cell objects in Start. An answer image's enabled flag is what
    /// Click_Event uses to decide whether that cell can still be tapped.
    /// </summary>
    Image srA1;
    Image srA2;
    Image srA3;

    Image srQ1;
    Image srQ2;

    /// <summary>
    /// Answer image tapped last. Click_Event sets it just before calling checkMatch, and checkMatch
    /// clears it again on both the correct and the wrong path.
    /// </summary>
    Image ftSr;

    RuntimePlatform platform = Application.platform;
    #endregion

    #region Matching prperties

    public AudioClip aduMatch;
    public AudioClip aduNotMatch;

    /// <summary>
    /// These start hidden in Start. setGreatSprite writes the praise sprite into the Image on
    /// matchGreatAni itself.
    /// </summary>
    public GameObject matchCorrectAni;
    public GameObject matchIncorrectAni;
    public GameObject matchGreatAni;

    /// <summary>
    /// Shown in turn on successive great screens: good, very good, great, excellent, then back to
    /// good.
    /// </summary>
    public Sprite matchGoodSpr;
    public Sprite matchVeryGoodSpr;
    public Sprite matchGreatSpr;
    public Sprite matchExcellentSpr;
    #endregion

    #region SubArray Sprites
   
    /// <summary>
    /// getSprite and getSpriteQ index these from 1 to 20. PlayAudio and checkMatch compare their
    /// names, so the names matter as well as the images.
    /// </summary>
    public Sprite spriteQ1;
    public Sprite spriteQ2;
    public Sprite spriteQ3;
    public Sprite spriteQ4;
    public Sprite spriteQ5;
    public Sprite spriteQ6;
    public Sprite spriteQ7;
    public Sprite spriteQ8;
    public Sprite spriteQ9;
    public Sprite spriteQ10;
    public Sprite spriteQ11;
    public Sprite spriteQ12;
    public Sprite spriteQ13;
    public Sprite spriteQ14;
    public Sprite spriteQ15;
    public Sprite spriteQ16;
    public Sprite spriteQ17;
    public Sprite spriteQ18;
    public Sprite spriteQ19;
    public Sprite spriteQ20;

    /// <summary>
    /// Aud1 to Aud9 are the random praise clips used by playAncAudio; Aud10 is the clip checkMatch
    /// plays for a wrong answer.
    /// </summary>
    public AudioClip Aud1;
    public AudioClip Aud2;
    public AudioClip Aud3;
    public AudioClip Aud4;
    public AudioClip Aud5;
    public AudioClip Aud6;
    public AudioClip Aud7;
    public AudioClip Aud8;
    public AudioClip Aud9;
    public AudioClip Aud10;
   
    #endregion
   

    #region Background color validation

    public Image _BG_Monkey;
   
    #endregion

    #region local values

    /// <summary>
    /// Net correct taps since the last great screen: plus one per correct tap and minus one per
    /// wrong tap, so it can fall below zero. It is reset to 0 once it passes 5.
    /// </summary>
    private int correctCount;
    /// <summary>
    /// Which praise sprite (0 to 3) setGreatSprite shows next.
    /// </summary>
    private int greatCount;
    /// <summary>
    /// Layout (0 to 5) that setSecondRnd uses for the next round. It starts at 0, so the first
    /// round puts the correct answer in the first cell.
    /// </summary>
    private int sendSecondLevel;

    #endregion

    // Use this for initialization
    void Start() {
        // These must be cached before refreshValues runs below, because it and checkMatch read
        // srQ1, srQ2 and srA1 to srA3 directly.
        srA1 = srAniA1.GetComponent<Image>();
        srA2 = srAniA2.GetComponent<Image>();
        srA3 = srAniA3.GetComponent<Image>();

        srQ1 = srAniQ1.GetComponent<Image>();
        srQ2 = srAniQ2.GetComponent<Image>();

        matchCorrectAni.SetActive(false);
        matchIncorrectAni.SetActive(false);
        matchGreatAni.SetActive(false);

        refreshValues();
    }

    // Update is called once per frame
    void Update() {


    }


    #region Touch events

    /// <summary>
    /// Converts a screen position to world space with the main camera, dropping z. Returns the name
    /// of the object whose 2D collider contains that point, or an empty string when none does.
    /// </summary>
    string checkTouch(Vector3 pos)
    {
        var mp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(mp.x, mp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);

        if (hit)
        {
            return hit.transform.gameObject.name;
        }

        return string.Empty;
    }

    /// <summary>
    /// Tweens the background image's alpha to 1 when fade is true and to 0 otherwise, over half a
    /// second, using DOTween.
    /// </summary>
    public void setBGforMonkey(bool fade)
    {
        if (fade)
            _BG_Monkey.DOFade(1, 0.5f);
        else
            _BG_Monkey.DOFade(0, 0.5f);
    }

    /// <summary>
    /// The question sprite's name is parsed as a number, and the tapped sprite's name must equal
    /// that number minus one. For example, a question sprite named 7 needs a tapped answer named 6.
    /// A non-numeric name leaves the parse result at 0, so the expected answer name becomes -1.
    /// </summary>
    void checkMatch()
    {
        // ftSr is null only when no answer was stored; then only the great-screen check at the end
        // runs.
        if (ftSr != null)
        {
            int spriteQ_str;
            int.TryParse(srQ1.sprite.name, out spriteQ_str);

           

            if (ftSr.sprite.name == (spriteQ_str - 1).ToString())
            {
                 // This test runs before the increment. At counts 0 to 4 the correct animation
                 // plays and the background fades out; at count 5 the background fades in instead,
                 // ahead of the great screen.
                 if (correctCount <5)
                {
                    matchCorrectAni.SetActive(true);
                    Animator anim = matchCorrectAni.GetComponentInChildren<Animator>();
                    anim.Play(0);
                    setBGforMonkey(false);
                }
                else
                {
                    setBGforMonkey(true);
                    matchCorrectAni.SetActive(false);
                }
                playAncAudio();
                // Disabling the tapped cell makes Click_Event ignore further taps on it until
                // refreshValues re-enables it.
                ftSr.enabled = false;
                ftSr = null;
                correctCount++;

                // After the increment, counts 1 to 5 start a new round at once. At 6 no round is
                // drawn, and the great-screen block below takes over.
                if (correctCount <= 5)
                {
                    refreshValues();
                }

                
            }
            else
            {
                // Wrong answer: the cell stays enabled so it can be tapped again, and the count
                // drops by one.
                GetComponent<AudioSource>().PlayOneShot(Aud10, 35.0f);
               

                ftSr = null;
                correctCount--;
            }
        }

       

        // Trace: at count 5 a correct tap makes it 6 and skips the refresh. This block then hides
        // all five cells, shows the next praise sprite and resets the count to 0. The cells stay
        // hidden until refreshValues runs, for example from Click_Event index 0.
        if (correctCount > 5)
        {
            srQ1.enabled = false;
            srQ2.enabled = false;

            srA1.enabled = false;
            srA2.enabled = false;
            srA3.enabled = false;

            setGreatSprite();
            matchGreatAni.SetActive(true);
            Animator anim = matchGreatAni.GetComponentInChildren<Animator>();
            anim.Play(0);
          
            correctCount = 0;
        }
    }

    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so 1 to 9 is drawn and every draw
    /// hits one of the cases, Aud1 to Aud9, at volume scale 35.
    /// </summary>
    void playAncAudio()
    {
        int randomSound = Random.Range(1, 10);

        switch (randomSound)
        {
            case 1:
                GetComponent<AudioSource>().PlayOneShot(Aud1, 35.0f);
                break;
            case 2:
                GetComponent<AudioSource>().PlayOneShot(Aud2, 35.0f);
                break;
            case 3:
                GetComponent<AudioSource>().PlayOneShot(Aud3, 35.0f);
                break;
            case 4:
                GetComponent<AudioSource>().PlayOneShot(Aud4, 35.0f);
                break;
            case 5:
                GetComponent<AudioSource>().PlayOneShot(Aud5, 35.0f);
                break;
            case 6:
                GetComponent<AudioSource>().PlayOneShot(Aud6, 35.0f);
                break;
            case 7:
                GetComponent<AudioSource>().PlayOneShot(Aud7, 35.0f);
                break;
            case 8:
                GetComponent<AudioSource>().PlayOneShot(Aud8, 35.0f);
                break;
            case 9:
                GetComponent<AudioSource>().PlayOneShot(Aud9, 35.0f);
                break;
        }
    }

    /// <summary>
    /// Applies the praise sprite for greatCount and advances the counter, wrapping from 3 back to
    /// 0, so successive great screens cycle through four sprites.
    /// </summary>
    void setGreatSprite()
    {
        Image matchGreatImg = matchGreatAni.GetComponent<Image>();
        switch (greatCount)
        {
            case 0:
                matchGreatImg.sprite = matchGoodSpr;
                greatCount = 1;
                break;
            case 1:
                matchGreatImg.sprite = matchVeryGoodSpr;
                greatCount = 2;
                break;
            case 2:
                matchGreatImg.sprite = matchGreatSpr;
                greatCount = 3;
                break;
            case 3:
                matchGreatImg.sprite = matchExcellentSpr;
                greatCount = 0;
                break;
        }
    }

    IEnumerator WaitAndCallback(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    #endregion

    #region Local methods

    /// <summary>
    /// Starts a round: picks the question, fills the three answer cells, and re-enables and replays
    /// every cell. It also hides the great animation, which is how index 0 in Click_Event leaves
    /// the great screen.
    /// </summary>
    void refreshValues()
    {
        matchGreatAni.SetActive(false);

        //Set first Cell sprite

        int randomNo = Random.Range(2, 20);
        // randomNo comes from the int Random.Range(2, 20), which excludes 20, so it is 2 to 19 and
        // the question shows spriteQ2 to spriteQ19.
        Image imgQ1 = srAniQ1.GetComponent<Image>();
        imgQ1.enabled = true;
        imgQ1.sprite = getSpriteQ(randomNo);
        Animator animQ1 = srAniQ1.GetComponentInChildren<Animator>();
        animQ1.Play(0);

        srQ2.enabled = true;
        Animator animQ2 = srAniQ2.GetComponentInChildren<Animator>();
        animQ2.Play(0);


        //Calling level wise sorting
        int fstVal = 0;
        int scdVal = 0;
        int trdVal = 0;
        // The correct answer is randomNo - 1, which is 1 to 18. Example: randomNo 7 shows spriteQ7
        // and passes 6. One cell gets spriteQ6, one a number from 1 to 9 other than 6, and one a
        // number from 11 to 20.
        setSecondRnd(randomNo - 1, out fstVal, out scdVal, out trdVal);

        // Each answer cell must be re-enabled here, because checkMatch disables a correctly tapped
        // cell and the great screen hides them all.
        Image A1 = srAniA1.GetComponent<Image>();
        A1.enabled = true;
        A1.sprite = getSprite(fstVal);

        Image A2 = srAniA2.GetComponent<Image>();
        A2.enabled = true;
        A2.sprite = getSprite(scdVal);

        Image A3 = srAniA3.GetComponent<Image>();
        A3.enabled = true;
        A3.sprite = getSprite(trdVal);

        //Play sprite animation
        Animator animA1 = srAniA1.GetComponentInChildren<Animator>();
        animA1.Play(0);
        Animator animA2 = srAniA2.GetComponentInChildren<Animator>();
        animA2.Play(0);
        Animator animA3 = srAniA3.GetComponentInChildren<Animator>();
        animA3.Play(0);
    }

    /// <summary>
    /// Puts fst and two decoys into the three outputs in the order set by sendSecondLevel, then
    /// draws the layout for the next call. The six branches cover all six orders of the correct
    /// value, a 1-to-9 decoy and an 11-to-20 decoy; layout 1, for example, gives 11-to-20 decoy,
    /// correct, 1-to-9 decoy.
    /// </summary>
    void setSecondRnd(int fst, out int rfst, out int rsnd, out int rtrd)
    {
        // These defaults satisfy the C# rule that out parameters be assigned on every path, since
        // the chain below has no final else. They match layout 0.
        rfst = fst;
        rsnd = getRandNo(fst, 1);
        rtrd = getRandNo(fst, 2);

        if (sendSecondLevel == 0)
        {
            rfst = fst;
            rsnd = getRandNo(fst, 1);
            rtrd = getRandNo(fst, 2);

            // Random.Range(0, 6) yields 0 to 5, so the next call always lands in one of the
            // branches.
            sendSecondLevel = Random.Range(0, 6);
        }
        else if (sendSecondLevel == 1)
        {
            rfst = getRandNo(fst, 2);
            rsnd = fst;
            rtrd = getRandNo(fst, 1);

            sendSecondLevel = Random.Range(0, 6);
        }
        else if (sendSecondLevel == 2)
        {
            rfst = getRandNo(fst, 1);
            rsnd = getRandNo(fst, 2);
            rtrd = fst;

            sendSecondLevel = Random.Range(0, 6);
        }
        else if (sendSecondLevel == 3)
        {
            rfst = getRandNo(fst, 1);
            rsnd = fst;
            rtrd = getRandNo(fst, 2);

            sendSecondLevel = Random.Range(0, 6);
        }
        else if (sendSecondLevel == 4)
        {
            rfst = getRandNo(fst, 2);
            rsnd = getRandNo(fst, 1);
            rtrd = fst;

            sendSecondLevel = Random.Range(0, 6);
        }
        else if (sendSecondLevel == 5)
        {
            rfst = fst;
            rsnd = getRandNo(fst, 2);
            rtrd = getRandNo(fst, 1);

            sendSecondLevel = Random.Range(0, 6);
        }
    }

    /// <summary>
    /// Draws a decoy: genNo 1 gives 1 to 9, and any other value gives 11 to 20. The draw repeats
    /// until it differs from fstNo. Each range rejects at most one of its values, so the loop ends
    /// almost at once. With fstNo 10, neither range can hit it, so the first draw returns.
    /// </summary>
    int getRandNo(int fstNo, int genNo)
    {
        int _PRchk = PlayerPrefs.GetInt("Purchsed123", 0);

        while (true)
        {
            //Set random values for first cell in sequence 
            int randNo = 1;

            if (genNo == 1)
            {
                randNo = Random.Range(1, 10);
            }
            else
            {
                randNo = Random.Range(11, 21);
            }

            if (randNo != fstNo)
                return randNo;
        }
    }

    /// <summary>
    /// Maps 1 to 20 onto spriteQ1 to spriteQ20; any other number falls back to spriteQ1.
    /// </summary>
    Sprite getSprite(int spriteNo)
    {
        Sprite sprt = spriteQ1;

        switch (spriteNo)
        {
            case 1:
                sprt = spriteQ1;
                break;
            case 2:
                sprt = spriteQ2;
                break;
            case 3:
                sprt = spriteQ3;
                break;
            case 4:
                sprt = spriteQ4;
                break;
            case 5:
                sprt = spriteQ5;
                break;
            case 6:
                sprt = spriteQ6;
                break;
            case 7:
                sprt = spriteQ7;
                break;
            case 8:
                sprt = spriteQ8;
                break;
            case 9:
                sprt = spriteQ9;
                break;
            case 10:
                sprt = spriteQ10;
                break;
            case 11:
                sprt = spriteQ11;
                break;
            case 12:
                sprt = spriteQ12;
                break;
            case 13:
                sprt = spriteQ13;
                break;
            case 14:
                sprt = spriteQ14;
                break;
            case 15:
                sprt = spriteQ15;
                break;
            case 16:
                sprt = spriteQ16;
                break;
            case 17:
                sprt = spriteQ17;
                break;
            case 18:
                sprt = spriteQ18;
                break;
            case 19:
                sprt = spriteQ19;
                break;
            case 20:
                sprt = spriteQ20;
                break;


        }

        return sprt;
    }

    /// <summary>
    /// Same mapping as getSprite; refreshValues uses this one for the question cell.
    /// </summary>
    Sprite getSpriteQ(int spriteNo)
    {
        Sprite sprt = spriteQ1;

        switch (spriteNo)
        {
            case 1:
                sprt = spriteQ1;
                break;
            case 2:
                sprt = spriteQ2;
                break;
            case 3:
                sprt = spriteQ3;
                break;
            case 4:
                sprt = spriteQ4;
                break;
            case 5:
                sprt = spriteQ5;
                break;
            case 6:
                sprt = spriteQ6;
                break;
            case 7:
                sprt = spriteQ7;
                break;
            case 8:
                sprt = spriteQ8;
                break;
            case 9:
                sprt = spriteQ9;
                break;
            case 10:
                sprt = spriteQ10;
                break;
            case 11:
                sprt = spriteQ11;
                break;
            case 12:
                sprt = spriteQ12;
                break;
            case 13:
                sprt = spriteQ13;
                break;
            case 14:
                sprt = spriteQ14;
                break;
            case 15:
                sprt = spriteQ15;
                break;
            case 16:
                sprt = spriteQ16;
                break;
            case 17:
                sprt = spriteQ17;
                break;
            case 18:
                sprt = spriteQ18;
                break;
            case 19:
                sprt = spriteQ19;
                break;
            case 20:
                sprt = spriteQ20;
                break;


        }

        return sprt;
    }

    /// <summary>
    /// Plays the number clip for the first spriteQ whose name equals caseSprite's name. A sprite
    /// matching none plays nothing, and a name shared by two sprites plays the earlier one's clip.
    /// </summary>
    void PlayAudio(Sprite caseSprite)
    {
        if (caseSprite.name == spriteQ1.name)
        {
            GetComponent<AudioSource>().PlayOneShot(one, 35.0f);
        }
        else if (caseSprite.name == spriteQ2.name)
        {
            GetComponent<AudioSource>().PlayOneShot(two, 35.0f);
        }
        else if (caseSprite.name == spriteQ3.name)
        {
            GetComponent<AudioSource>().PlayOneShot(three, 35.0f);
        }
        else if (caseSprite.name == spriteQ4.name)
        {
            GetComponent<AudioSource>().PlayOneShot(four, 35.0f);
        }
        else if (caseSprite.name == spriteQ5.name)
        {
            GetComponent<AudioSource>().PlayOneShot(five, 35.0f);
        }
        else if (caseSprite.name == spriteQ6.name)
        {
            GetComponent<AudioSource>().PlayOneShot(six, 35.0f);
        }
        else if (caseSprite.name == spriteQ7.name)
        {
            GetComponent<AudioSource>().PlayOneShot(seven, 35.0f);
        }
        else if (caseSprite.name == spriteQ8.name)
        {
            GetComponent<AudioSource>().PlayOneShot(eight, 35.0f);
        }
        else if (caseSprite.name == spriteQ9.name)
        {
            GetComponent<AudioSource>().PlayOneShot(nine, 35.0f);
        }
        else if (caseSprite.name == spriteQ10.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ten, 35.0f);
        }
        else if (caseSprite.name == spriteQ11.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ele, 35.0f);
        }
        else if (caseSprite.name == spriteQ12.name)
        {
            GetComponent<AudioSource>().PlayOneShot(twel, 35.0f);
        }
        else if (caseSprite.name == spriteQ13.name)
        {
            GetComponent<AudioSource>().PlayOneShot(thirtin, 35.0f);
        }
        else if (caseSprite.name == spriteQ14.name)
        {
            GetComponent<AudioSource>().PlayOneShot(fourtin, 35.0f);
        }
        else if (caseSprite.name == spriteQ15.name)
        {
            GetComponent<AudioSource>().PlayOneShot(fiftin, 35.0f);
        }
        else if (caseSprite.name == spriteQ16.name)
        {
            GetComponent<AudioSource>().PlayOneShot(sixtin, 35.0f);
        }
        else if (caseSprite.name == spriteQ17.name)
        {
            GetComponent<AudioSource>().PlayOneShot(seventin, 35.0f);
        }
        else if (caseSprite.name == spriteQ18.name)
        {
            GetComponent<AudioSource>().PlayOneShot(eighttin, 35.0f);
        }
        else if (caseSprite.name == spriteQ19.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ninetin, 35.0f);
        }
        else if (caseSprite.name == spriteQ20.name)
        {
            GetComponent<AudioSource>().PlayOneShot(twenty, 35.0f);
        }
    }

    #endregion

    #region Image Cell Click event

    /// <summary>
    /// Index 0 calls AdmobAds.showAds and starts a new round. Index 1 calls it and loads the Home
    /// scene. Indexes 2 to 4 judge a tap on answer cells A1 to A3, index 5 plays the question's
    /// number clip, and any other value does nothing.
    /// </summary>
    public void Click_Event(int index)
    {
        switch (index)
        {
            case 0:         //Reset action
                AdmobAds.showAds();
                refreshValues();
                break;
            case 1:         //Menu action
            
                AdmobAds.showAds();
                SceneManager.LoadScene("Home");
                break;
            case 2:         //Answer box first
                // A disabled cell has already been answered correctly or hidden by the great
                // screen, so it ignores the tap and ftSr stays unchanged.
                if (srA1.enabled)
                {
                    ftSr = srA1;
                    checkMatch();
                }
                break;
            case 3:         //Answer box second
                if (srA2.enabled)
                {
                    ftSr = srA2;
                    checkMatch();
                }
                break;
            case 4:         //Answer box third
                if (srA3.enabled)
                {
                    ftSr = srA3;
                    checkMatch();
                }
                break;
            case 5:         //Play the number's audio
                PlayAudio(srQ1.sprite);
                break;
            default:
                break;
        }
    }

    #endregion
}
