/*
 * Runs a three-choice number-matching round. refreshValues picks a question number, shows its
 * question sprite and spreads that number plus two distractors across three answer images. UI
 * buttons call Click_Event, which stores the tapped answer in ftSr and calls checkMatch; a match
 * means the answer and question sprites have equal names. A correct tap plays a random praise clip
 * and starts the next round, and a wrong tap plays a separate clip and lowers the count. After the
 * sixth net correct answer the board is hidden, a cycling reward sprite is animated and the monkey
 * background fades in until the next refresh.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class SpelPower : MonoBehaviour
{

    /// <summary>
    /// The three answer slots and the question slot. Each needs an Image on itself and an Animator
    /// in its children, because Start, checkMatch and refreshValues fetch both.
    /// </summary>
    public GameObject srAniA1;
    public GameObject srAniA2;
    public GameObject srAniA3;
    public GameObject srAniQ1;

    /// <summary>
    /// Answer sprites, indexed 1 to 20 by getSprite. checkMatch and PlayAudio compare against
    /// names, so each must share its name with the question sprite of the same number in spriteQ1
    /// to spriteQ20.
    /// </summary>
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

    /// <summary>
    /// Spoken number clips, paired in order with sprite1 to sprite20 by PlayAudio.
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

    Image srA1;
    Image srA2;
    Image srA3;
    Image srQ1;
    /// <summary>
    /// The answer image tapped last. Click_Event sets it and checkMatch always clears it, so it is
    /// non-null only during one check.
    /// </summary>
    Image ftSr;

    RuntimePlatform platform = Application.platform;

    // Match the picture
    public AudioClip aduMatch;
    public AudioClip aduNotMatch;

    /// <summary>
    /// Feedback objects, all hidden by Start. checkMatch shows the correct and great ones, each of
    /// which needs an Animator in its children. matchGreatAni must also carry an Image whose sprite
    /// setGreatSprite swaps.
    /// </summary>
    public GameObject matchCorrectAni;
    public GameObject matchIncorrectAni;
    public GameObject matchGreatAni;

    /// <summary>
    /// Reward sprites, shown in this order by setGreatSprite and then repeated.
    /// </summary>
    public Sprite matchGoodSpr;
    public Sprite matchVeryGoodSpr;
    public Sprite matchGreatSpr;
    public Sprite matchExcellentSpr;

    /// <summary>
    /// Question sprites, indexed 1 to 20 by getSpriteQ.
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
    /// Aud1 to Aud9 form the praise pool for playAncAudio, and Aud10 plays on a wrong answer.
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
    /// <summary>
    /// Background faded in for the reward and faded out on every refresh by setBGforMonkey.
    /// </summary>
    public Image _BG_Monkey;

    /// <summary>
    /// Net correct answers in the current run: plus 1 per match and minus 1 per miss, reset to 0
    /// when the reward shows. It has no floor, so misses can make it negative.
    /// </summary>
    private int correctCount;
    /// <summary>
    /// Position in the four-step reward sprite cycle, kept across rewards.
    /// </summary>
    private int greatCount;
    /// <summary>
    /// Slot layout for the next round, drawn at the end of each setSecondRnd call. The field starts
    /// at 0, so the first round always puts the correct answer in the first slot.
    /// </summary>
    private int sendSecondLevel;

    // Use this for initialization
    void Start()
    {

        // These cached Images are read by Click_Event and checkMatch, while refreshValues fetches
        // the same components again itself.
        srA1 = srAniA1.GetComponent<Image>();
        srA2 = srAniA2.GetComponent<Image>();
        srA3 = srAniA3.GetComponent<Image>();
        srQ1 = srAniQ1.GetComponent<Image>();

        matchCorrectAni.SetActive(false);
        matchIncorrectAni.SetActive(false);
        matchGreatAni.SetActive(false);

        // Fills the board with the first round at once.
        refreshValues();

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void setBGforMonkey(bool fade)
    {
        // DOTween tweens the image alpha to 1 (true) or 0 (false) over 0.5 seconds.
        if (fade)
            _BG_Monkey.DOFade(1f, 0.5f);
        else
            _BG_Monkey.DOFade(0f, 0.5f);
    }

    /// <summary>
    /// 判断是否触摸到内容板块
    /// </summary>
    private string checkTouch(Vector3 pos)
    {
        // Converts the screen position to world space through the main camera, then returns the
        // name of a 2D collider at that point, or an empty string when there is none.
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D collider = Physics2D.OverlapPoint(touchPos);
        if (collider)
        {
            return collider.transform.gameObject.name;
        }
        else
        { return string.Empty; }
    }

    /// <summary>
    /// CHECK MATCH BETWEEN IMAGE
    /// </summary>
    private void checkMatch()
    {
        // ftSr is null when nothing was tapped, and then only the reward threshold below is
        // tested.
        if (ftSr != null)
        {
            // The answer and question sprites are different assets, so they are matched by name.
            if (ftSr.sprite.name == srQ1.sprite.name)
            {
                matchCorrectAni.SetActive(true);
                Animator correctAni = matchCorrectAni.GetComponentInChildren<Animator>();
                correctAni.Play(0);
                playAncAudio();
                // Hides the chosen answer. When the count is still 5 or less, refreshValues below
                // turns it back on at once, so it stays hidden only on the reward path.
                ftSr.enabled = false;
                ftSr = null;
                correctCount++;
                // Example: the sixth net correct tap raises the count from 5 to 6, skips the
                // refresh and falls through to the reward block.
                if (correctCount <= 5)
                {
                    refreshValues();
                }
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(Aud10, 35);
                ftSr = null;
                // Example: three correct taps then one wrong leave the count at 2, so four more
                // correct taps are needed for the reward.
                correctCount--;
            }
        }

        // show great animation
        if (correctCount > 5)
        {

            srQ1.enabled = false;
            srA1.enabled = false;
            srA2.enabled = false;
            srA3.enabled = false;
            setGreatSprite();
            matchGreatAni.SetActive(true);
            Animator greatAni = matchGreatAni.GetComponentInChildren<Animator>();
            greatAni.Play(0);
            correctCount = 0;
            setBGforMonkey(true);
            matchCorrectAni.SetActive(false);
        }
    }

    /// <summary>
    /// Play then announcement sound for Monkey game
    /// </summary>
    private void playAncAudio()
    {
        // The int overload of Random.Range excludes its upper bound, so randomAud falls between 1
        // and 9.
        int randomAud = Random.Range(1, 10);
        switch (randomAud)
        {
            case 1:
                GetComponent<AudioSource>().PlayOneShot(Aud1, 35);
                break;
            case 2:
                GetComponent<AudioSource>().PlayOneShot(Aud2, 35);
                break;
            case 3:
                GetComponent<AudioSource>().PlayOneShot(Aud3, 35);
                break;
            case 4:
                GetComponent<AudioSource>().PlayOneShot(Aud4, 35);
                break;
            case 5:
                GetComponent<AudioSource>().PlayOneShot(Aud5, 35);
                break;
            case 6:
                GetComponent<AudioSource>().PlayOneShot(Aud6, 35);
                break;
            case 7:
                GetComponent<AudioSource>().PlayOneShot(Aud7, 35);
                break;
            case 8:
                GetComponent<AudioSource>().PlayOneShot(Aud8, 35);
                break;
            case 9:
                GetComponent<AudioSource>().PlayOneShot(Aud9, 35);
                break;
        }
    }

    /// <summary>
    /// Set the great animation sprite
    /// </summary>
    private void setGreatSprite()
    {
        Image greatImage = matchGreatAni.GetComponent<Image>();
        // Each reward advances greatCount and wraps 3 back to 0: Good, Very Good, Great,
        // Excellent, then Good again.
        switch (greatCount)
        {
            case 0:
                greatImage.sprite = matchGoodSpr;
                greatCount = 1;
                break;
            case 1:
                greatImage.sprite = matchVeryGoodSpr;
                greatCount = 2;
                break;
            case 2:
                greatImage.sprite = matchGreatSpr;
                greatCount = 3;
                break;
            case 3:
                greatImage.sprite = matchExcellentSpr;
                greatCount = 0;
                break;
        }
    }

    /// <summary>
    /// COROUTINE FOR WAIT
    /// </summary>
    IEnumerator WaitAndCallback(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }

    /// <summary>
    /// Starts a round. It hides the reward and background, picks the question number, sets and
    /// animates the question image, then places the matching answer and two distractors in the
    /// slots and replays each slot's animation.
    /// </summary>
    private void refreshValues()
    {
        setBGforMonkey(false);
        int matheditionCheck = PlayerPrefs.GetInt("Purchsed123", 0);
        matheditionCheck = 11;
        matchGreatAni.SetActive(false);   // hide great animation
        // Random.Range's upper bound is exclusive, so the question number is 1 to 9, or 1 to 20
        // when matheditionCheck is 11.
        int randNo = Random.Range(1, 10);
        if (matheditionCheck == 11)
        {
            randNo = Random.Range(1, 21);
        }
        // Setting the sprite and restarting state 0 of each child Animator replays the entry
        // animation for the new picture.
        Image srA = srAniQ1.GetComponent<Image>();
        srA.enabled = true;
        srA.sprite = getSpriteQ(randNo);
        Animator animator1 = srAniQ1.GetComponentInChildren<Animator>();
        animator1.Play(0);
        int ranNo1 = 0;
        int ranNo2 = 0;
        int ranNo3 = 0;
        // Example: with randNo 7 and sendSecondLevel 1, the slots could become 14, 7 and 3.
        setSecondRnd(randNo, out ranNo1, out ranNo2, out ranNo3);
        Image sr1 = srAniA1.GetComponent<Image>();
        sr1.enabled = true;
        // getSprite maps each number to the answer sprite of the same index, so the question
        // spriteQ7 gets sprite7 in its slot.
        sr1.sprite = getSprite(ranNo1);
        Image sr2 = srAniA2.GetComponent<Image>();
        sr2.enabled = true;
        sr2.sprite = getSprite(ranNo2);
        Image sr3 = srAniA3.GetComponent<Image>();
        sr3.enabled = true;
        sr3.sprite = getSprite(ranNo3);
        Animator animator2 = srAniA1.GetComponentInChildren<Animator>();
        animator2.Play(0);
        Animator animator3 = srAniA2.GetComponentInChildren<Animator>();
        animator3.Play(0);
        Animator animator4 = srAniA3.GetComponentInChildren<Animator>();
        animator4.Play(0);
    }

    /// <summary>
    /// Puts fst in the slot that sendSecondLevel selects and fills the other two with getRandNo
    /// distractors, one from the low range (genNo 1) and one from the high range (genNo 2). It then
    /// draws the layout for the following call.
    /// </summary>
    private void setSecondRnd(int fst, out int rfst, out int rsnd, out int rtrd)
    {
        // Out parameters must be assigned on every path, and the else-if chain has no final else,
        // so these defaults cover any sendSecondLevel value that no branch below matches.
        rfst = fst;
        rsnd = getRandNo(fst, 1);
        rtrd = getRandNo(fst, 2);
        if (sendSecondLevel == 0)
        {
            rfst = fst;
            rsnd = getRandNo(fst, 1);
            rtrd = getRandNo(fst, 2);
            // Random.Range(0, 6) yields 0 to 5.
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
    /// Draws until the number differs from fstNo. genNo 1 uses 1 to 4 (1 to 9 when matheditionCheck
    /// is 11), and any other genNo uses 6 to 9 (11 to 20). The two ranges don't overlap and each
    /// excludes fstNo, so the three slots never repeat a number. Each range holds at least two
    /// values, so the loop always ends.
    /// </summary>
    private int getRandNo(int fstNo, int genNo)
    {
        int matheditionCheck = PlayerPrefs.GetInt("Purchsed123", 0);
        matheditionCheck = 11;
        do
        {
            int randNo = 1;
            if (genNo == 1)
            {
                randNo = Random.Range(1, 5);
                if (matheditionCheck == 11)
                    randNo = Random.Range(1, 10);
            }
            else
            {
                randNo = Random.Range(6, 10);
                if (matheditionCheck == 11)
                    randNo = Random.Range(11, 21);
            }
            if (randNo != fstNo)
            {
                return randNo;
            }
        } while (true);
    }

    private Sprite getSprite(int spriteNo)
    {
        // A number outside 1 to 20 matches no case and returns sprite1.
        Sprite spr = sprite1;
        switch (spriteNo)
        {
            case 1:
                spr = sprite1;
                break;
            case 2:
                spr = sprite2;
                break;
            case 3:
                spr = sprite3;
                break;
            case 4:
                spr = sprite4;
                break;
            case 5:
                spr = sprite5;
                break;
            case 6:
                spr = sprite6;
                break;
            case 7:
                spr = sprite7;
                break;
            case 8:
                spr = sprite8;
                break;
            case 9:
                spr = sprite9;
                break;
            case 10:
                spr = sprite10;
                break;
            case 11:
                spr = sprite11;
                break;
            case 12:
                spr = sprite12;
                break;
            case 13:
                spr = sprite13;
                break;
            case 14:
                spr = sprite14;
                break;
            case 15:
                spr = sprite15;
                break;
            case 16:
                spr = sprite16;
                break;
            case 17:
                spr = sprite17;
                break;
            case 18:
                spr = sprite18;
                break;
            case 19:
                spr = sprite19;
                break;
            case 20:
                spr = sprite20;
                break;
        }
        return spr;
    }

    private Sprite getSpriteQ(int spriteNo)
    {
        // A number outside 1 to 20 matches no case and returns spriteQ1.
        Sprite spr = spriteQ1;
        switch (spriteNo)
        {
            case 1:
                spr = spriteQ1;
                break;
            case 2:
                spr = spriteQ2;
                break;
            case 3:
                spr = spriteQ3;
                break;
            case 4:
                spr = spriteQ4;
                break;
            case 5:
                spr = spriteQ5;
                break;
            case 6:
                spr = spriteQ6;
                break;
            case 7:
                spr = spriteQ7;
                break;
            case 8:
                spr = spriteQ8;
                break;
            case 9:
                spr = spriteQ9;
                break;
            case 10:
                spr = spriteQ10;
                break;
            case 11:
                spr = spriteQ11;
                break;
            case 12:
                spr = spriteQ12;
                break;
            case 13:
                spr = spriteQ13;
                break;
            case 14:
                spr = spriteQ14;
                break;
            case 15:
                spr = spriteQ15;
                break;
            case 16:
                spr = spriteQ16;
                break;
            case 17:
                spr = spriteQ17;
                break;
            case 18:
                spr = spriteQ18;
                break;
            case 19:
                spr = spriteQ19;
                break;
            case 20:
                spr = spriteQ20;
                break;
        }
        return spr;
    }

    /// <summary>
    /// Finds the first of sprite1 to sprite20 whose name equals caseSprite's name and plays the
    /// clip at the same position. A sprite that matches none of them plays nothing.
    /// </summary>
    private void PlayAudio(Sprite caseSprite)
    {
        if (caseSprite.name == sprite1.name)
        {
            GetComponent<AudioSource>().PlayOneShot(one, 35);
        }
        else if (caseSprite.name == sprite2.name)
        {
            GetComponent<AudioSource>().PlayOneShot(two, 35);
        }
        else if (caseSprite.name == sprite3.name)
        {
            GetComponent<AudioSource>().PlayOneShot(three, 35);
        }
        else if (caseSprite.name == sprite4.name)
        {
            GetComponent<AudioSource>().PlayOneShot(four, 35);
        }
        else if (caseSprite.name == sprite5.name)
        {
            GetComponent<AudioSource>().PlayOneShot(five, 35);
        }
        else if (caseSprite.name == sprite6.name)
        {
            GetComponent<AudioSource>().PlayOneShot(six, 35);
        }
        else if (caseSprite.name == sprite7.name)
        {
            GetComponent<AudioSource>().PlayOneShot(seven, 35);
        }
        else if (caseSprite.name == sprite8.name)
        {
            GetComponent<AudioSource>().PlayOneShot(eight, 35);
        }
        else if (caseSprite.name == sprite9.name)
        {
            GetComponent<AudioSource>().PlayOneShot(nine, 35);
        }
        else if (caseSprite.name == sprite10.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ten, 35);
        }
        else if (caseSprite.name == sprite11.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ele, 35);
        }
        else if (caseSprite.name == sprite12.name)
        {
            GetComponent<AudioSource>().PlayOneShot(twel, 35);
        }
        else if (caseSprite.name == sprite13.name)
        {
            GetComponent<AudioSource>().PlayOneShot(thirtin, 35);
        }
        else if (caseSprite.name == sprite14.name)
        {
            GetComponent<AudioSource>().PlayOneShot(fourtin, 35);
        }
        else if (caseSprite.name == sprite15.name)
        {
            GetComponent<AudioSource>().PlayOneShot(fiftin, 35);
        }
        else if (caseSprite.name == sprite16.name)
        {
            GetComponent<AudioSource>().PlayOneShot(sixtin, 35);
        }
        else if (caseSprite.name == sprite17.name)
        {
            GetComponent<AudioSource>().PlayOneShot(seventin, 35);
        }
        else if (caseSprite.name == sprite18.name)
        {
            GetComponent<AudioSource>().PlayOneShot(eighttin, 35);
        }
        else if (caseSprite.name == sprite19.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ninetin, 35);
        }
        else if (caseSprite.name == sprite20.name)
        {
            GetComponent<AudioSource>().PlayOneShot(twenty, 35);
        }
    }

    /// <summary>
    /// Entry point for the scene's buttons. 0 starts a new round; 1 calls AdmobAds.showAds and
    /// loads the Home scene; 2 to 4 check answer slots 1 to 3; 5 speaks the number on the question
    /// image. Any other value does nothing.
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
                // Slots are disabled while the reward is shown, so taps during it are ignored.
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
            case 5:
                PlayAudio(srQ1.sprite);
                break;
        }
    }

}
