/*
 * Runs a two-row picture matching round. refreshValues deals three distinct sprites, chosen from
 * twenty, to the A row and a reordering of the same three to the B row, and Click_Event handles
 * taps on the six tiles. The first tap on an enabled tile stores it in ftSr and plays that
 * sprite's clip. A second tap on another tile stores stSr, and checkMatch compares the two
 * sprites, hiding both on a match or clearing the selection on a miss. When all six tiles are
 * hidden, the background fades in and a praise image, cycling through four sprites, is shown until
 * the next refreshValues call.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Match : MonoBehaviour {
    /// <summary>
    /// A row tile objects; each needs an Image and a child Animator, which Start and refreshValues
    /// fetch.
    /// </summary>
    public GameObject srAniA1;
    public GameObject srAniA2;
    public GameObject srAniA3;
    /// <summary>
    /// B row tile objects, with the same component requirements as the A row.
    /// </summary>
    public GameObject srAniB1;
    public GameObject srAniB2;
    public GameObject srAniB3;

    /// <summary>
    /// Numbered 1 to 20 through getSprite; PlayAudio maps sprite N back to the Nth clip below, so
    /// sprites and clips must stay paired in this order.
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

    /// <summary>
    /// These are the same Image components that refreshValues re-enables, so their enabled flags
    /// tell which tiles are still in play.
    /// </summary>
    Image srA1, srA2, srA3, srB1, srB2, srB3;
    /// <summary>
    /// Current selection: ftSr is the first tapped tile and stSr the second; both null means
    /// nothing is selected.
    /// </summary>
    Image ftSr, stSr;
    public GameObject ftSrAni, stSrAni;

    public AudioClip aduMatch;
    public AudioClip aduNotMatch;
    public GameObject matchCorrectAni;
    public GameObject matchIncorrectAni;
    public GameObject matchGreatAni;
    public Sprite matchGoodSpr;
    public Sprite matchVeryGoodSpr;
    public Sprite matchGreatSpr;
    public Sprite matchExcellentSpr;
    /// <summary>
    /// Aud1 to Aud9 are the random match sounds chosen by playAncAudio; Aud10 is played on a
    /// mismatch.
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
    public Image _BG_Monkey;

    RuntimePlatform platform = Application.platform;
    int correctCount;
    /// <summary>
    /// Which praise sprite setGreatSprite shows next, 0 to 3; refreshValues never resets it, so it
    /// keeps cycling across rounds.
    /// </summary>
    int greatCount;
    /// <summary>
    /// Chooses the B row order in setSecondRnd; it starts at 0 and is re-rolled each round.
    /// </summary>
    int sendSecondLevel;
    // Use this for initialization
    void Start () {
        // Cached before refreshValues runs, because Click_Event and checkMatch compare these
        // references and read their enabled flags.
        srA1 = srAniA1.GetComponent<Image>();
        srA2 = srAniA2.GetComponent<Image>();
        srA3 = srAniA3.GetComponent<Image>();
        srB1 = srAniB1.GetComponent<Image>();
        srB2 = srAniB2.GetComponent<Image>();
        srB3 = srAniB3.GetComponent<Image>();
        // Result and praise animations start hidden and are only switched on by checkMatch.
        matchCorrectAni.SetActive(false);
        matchIncorrectAni.SetActive(false);
        matchGreatAni.SetActive(false);
        refreshValues();
    }

    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Converts a screen position to world space through the main camera, drops z, and returns the
    /// name of the 2D collider at that point, or an empty string when there is none.
    /// </summary>
    string checkTouch(Vector3 pos)
    {
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);

        if (hit)
        {
            return hit.transform.gameObject.name;
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Tweens the alpha of _BG_Monkey with DOTween over half a second: true fades it in at the end
    /// of a round, and false fades it out when a new round is dealt.
    /// </summary>
    public void setBGforMonkey(bool fade)
    {
        if (fade)
        {
            _BG_Monkey.DOFade(1f, 0.5f);
        }
        else
        {
            _BG_Monkey.DOFade(0f, 0.5f);
        }
    }
    /// <summary>
    /// Runs after every tap on an enabled tile, but the pair test only fires once both slots are
    /// filled. The A row holds three distinct sprites and the B row is a reordering of them, so
    /// equal sprite references can only come from one A tile and its B partner.
    /// </summary>
    void checkMatch()
    {
        if(ftSr!=null && stSr!=null) { 
            if (ftSr.sprite == stSr.sprite)
            {
                matchCorrectAni.SetActive(true);
                Animator anim = matchCorrectAni.GetComponentInChildren<Animator>();
                anim.Play(0);
                playAncAudio();
                // Disabling the Images takes both tiles out of play: Click_Event ignores disabled
                // tiles, and the all-hidden test below reads these flags.
                ftSr.enabled = false;
                stSr.enabled = false;
                ftSr = null;
                stSr = null;
            }
            else
            {
                // On a miss only the selection is cleared; both tiles stay enabled so they can be
                // tried again.
                GetComponent<AudioSource>().PlayOneShot(Aud10, 35);
                ftSr = null;
                stSr = null;
                correctCount--;
            }
        }
        // Checked on every call, not only after a match; it becomes true only once the third pair
        // has been hidden.
        if (srA1.enabled == false && srA2.enabled == false && srA3.enabled == false && srB1.enabled == false && srB2.enabled == false && srB3.enabled == false)
        {
            setBGforMonkey(true);
            // The correct animation is switched off so that the praise animation replaces it.
            matchCorrectAni.SetActive(false);
            Debug.Log("YES");
            setGreatSprite();
            matchGreatAni.SetActive(true);
            Animator anim = matchGreatAni.GetComponentInChildren<Animator>();
            anim.Play(0);
        }
    }

    void playAncAudio()
    {
        // Random.Range with int bounds excludes the upper bound, so this yields 1 to 9 and only
        // Aud1 to Aud9 can play here.
        switch (UnityEngine.Random.Range(1, 10))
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
    /// Picks the praise image for each finished round: greatCount 0 shows the good sprite, 1 very
    /// good, 2 great, and 3 excellent, then wraps to 0, so a fifth round shows good again.
    /// </summary>
    void setGreatSprite()
    {
        Image greatImg = matchGreatAni.GetComponent<Image>();
        switch (greatCount)
        {
            case 0:
                greatImg.sprite = matchGoodSpr;
                greatCount = 1;
                break;
            case 1:
                greatImg.sprite = matchVeryGoodSpr;
                greatCount = 2;
                break;
            case 2:
                greatImg.sprite = matchGreatSpr;
                greatCount = 3;
                break;
            case 3:
                greatImg.sprite = matchExcellentSpr;
                greatCount = 0;
                break;
        }
    }
    IEnumerator WaitAndCallback(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }
    /// <summary>
    /// Deals a new round: it hides the background and praise animation, draws three distinct
    /// numbers for the A row, and passes them through setSecondRnd to fill the B row. Every tile is
    /// re-enabled, so tiles hidden in the last round come back.
    /// </summary>
    void refreshValues()
    {
        setBGforMonkey(false);
        int purchased = PlayerPrefs.GetInt("Purchsed123", 0);
        purchased = 11;
        matchGreatAni.SetActive(false);
        int rnd1 = Random.Range(1, 10);
        int rnd2 = Random.Range(1, 10);
        if (purchased == 11)
        {
            // Range(1, 21) returns 1 to 20, which covers sprite1 to sprite20 in getSprite.
            rnd1 = Random.Range(1, 21);
            rnd2 = Random.Range(1, 21);
        }
        // Rerolling until the values differ keeps the three sprites distinct, so each sprite
        // appears once per row and has exactly one partner.
        while (rnd1 == rnd2)
        {
            rnd2 = Random.Range(1, 10);
            if (purchased == 11)
            {
                rnd2 = Random.Range(1, 21);
            }
        }
        int rnd3 = Random.Range(1, 10);
        if (purchased == 11)
        { 
            rnd3 = Random.Range(1, 21);
        }
        while ((rnd1 == rnd3) || (rnd2 == rnd3))
        {
            rnd3 = Random.Range(1, 10);
            if (purchased == 11)
            {
                rnd3 = Random.Range(1, 21);
            }
        }
        // Setting enabled back to true here is what Click_Event and checkMatch later read through
        // the cached fields.
        Image imgA1 = srAniA1.GetComponent<Image>();
        imgA1.enabled = true;
        imgA1.sprite = getSprite(rnd1);
        Image imgA2 = srAniA2.GetComponent<Image>();
        imgA2.enabled = true;
        imgA2.sprite = getSprite(rnd2);
        Image imgA3 = srAniA3.GetComponent<Image>();
        imgA3.enabled = true;
        imgA3.sprite = getSprite(rnd3);

        Animator animA1 = srAniA1.GetComponentInChildren<Animator>();
        animA1.Play(0);
        Animator animA2 = srAniA2.GetComponentInChildren<Animator>();
        animA2.Play(0);
        Animator animA3 = srAniA3.GetComponentInChildren<Animator>();
        animA3.Play(0);
        int rndB1 = 0, rndB2 = 0, rndB3 = 0;
        // The out values are a reordering of rnd1 to rnd3, so the B row holds the same three
        // sprites in a different order.
        setSecondRnd(rnd1, rnd2, rnd3,out rndB1,out rndB2,out rndB3);
        Image imgB1 = srAniB1.GetComponent<Image>();
        imgB1.enabled = true;
        imgB1.sprite = getSprite(rndB1);
        Image imgB2 = srAniB2.GetComponent<Image>();
        imgB2.enabled = true;
        imgB2.sprite = getSprite(rndB2);
        Image imgB3 = srAniB3.GetComponent<Image>();
        imgB3.enabled = true;
        imgB3.sprite = getSprite(rndB3);
        Animator animB1 = srAniB1.GetComponentInChildren<Animator>();
        animB1.Play(0);
        Animator animB2 = srAniB2.GetComponentInChildren<Animator>();
        animB2.Play(0);
        Animator animB3 = srAniB3.GetComponentInChildren<Animator>();
        animB3.Play(0);
    }
    /// <summary>
    /// Reorders the three numbers according to the current sendSecondLevel, then rerolls it for the
    /// next round. Each value from 0 to 4 gives a different order, and none of them is the original
    /// order, so the B row never lines up with the A row. For example, A = 4, 7, 12 with
    /// sendSecondLevel 2 gives B = 7, 12, 4.
    /// </summary>
    void setSecondRnd(int fst, int snd, int trd,out int rfst,out int rsnd, out int rtrd)
    {
        int purchased = PlayerPrefs.GetInt("Purchsed123", 0);
        purchased = 11;
        // Out parameters must be assigned on every path, so the inputs are copied first as
        // defaults.
        rfst = fst;
        rsnd = snd;
        rtrd = trd;
        if (sendSecondLevel == 0)
        {
            // Random.Range(0, 5) returns 0 to 4, one of the five branches above.
            rfst = fst; rsnd = trd; rtrd = snd; sendSecondLevel = Random.Range(0, 5);
        }
        else if (sendSecondLevel == 1)
        {
            rfst= trd; rsnd= fst; rtrd= snd; sendSecondLevel = Random.Range(0, 5);
        }
        else if (sendSecondLevel == 2)
        {
            rfst= snd; rsnd= trd; rtrd= fst; sendSecondLevel = Random.Range(0, 5);
        }
        else if (sendSecondLevel == 3)
        {
            rfst= snd; rsnd= fst; rtrd= trd; sendSecondLevel = Random.Range(0, 5);
        }
        else if (sendSecondLevel == 4)
        {
            rfst= trd; rsnd= snd; rtrd= fst; sendSecondLevel = Random.Range(0, 5);
        }
        else if (sendSecondLevel == 5)
        {
            rfst = fst; rsnd = trd; rtrd = snd; sendSecondLevel = Random.Range(0, 5);
        }
    }

    /// <summary>
    /// Maps 1 to 20 onto the sprite fields; any other number falls back to sprite1.
    /// </summary>
    Sprite getSprite(int spriteNo)
    {
        Sprite spriteCase = sprite1;
        switch (spriteNo)
        {
            case 1:
                spriteCase = sprite1;
                break;
            case 2:
                spriteCase = sprite2;
                break;
            case 3:
                spriteCase = sprite3;
                break;
            case 4:
                spriteCase = sprite4;
                break;
            case 5:
                spriteCase = sprite5;
                break;
            case 6:
                spriteCase = sprite6;
                break;
            case 7:
                spriteCase = sprite7;
                break;
            case 8:
                spriteCase = sprite8;
                break;
            case 9:
                spriteCase = sprite9;
                break;
            case 10:
                spriteCase = sprite10;
                break;


            case 11:
                spriteCase = sprite11;
                break;
            case 12:
                spriteCase = sprite12;
                break;
            case 13:
                spriteCase = sprite13;
                break;
            case 14:
                spriteCase = sprite14;
                break;
            case 15:
                spriteCase = sprite15;
                break;
            case 16:
                spriteCase = sprite16;
                break;
            case 17:
                spriteCase = sprite17;
                break;
            case 18:
                spriteCase = sprite18;
                break;
            case 19:
                spriteCase = sprite19;
                break;
            case 20:
                spriteCase = sprite20;
                break;
        }
        return spriteCase;
    }

    /// <summary>
    /// Compares the sprite by reference against all twenty and plays the clip with the same number;
    /// a sprite not among them plays nothing. Only the first tile of a pair reaches this.
    /// </summary>
    void PlayAudio(Sprite caseSprite)
    {
        if(caseSprite==sprite1)
        {
            GetComponent<AudioSource>().PlayOneShot(one, 35);
        }
        else if (caseSprite == sprite2)
        {
            GetComponent<AudioSource>().PlayOneShot(two, 35);
        }
        else if (caseSprite == sprite3)
        {
            GetComponent<AudioSource>().PlayOneShot(three, 35);
        }
        else if (caseSprite == sprite4)
        {
            GetComponent<AudioSource>().PlayOneShot(four, 35);
        }
        else if (caseSprite == sprite5)
        {
            GetComponent<AudioSource>().PlayOneShot(five, 35);
        }
        else if (caseSprite == sprite6)
        {
            GetComponent<AudioSource>().PlayOneShot(six, 35);
        }
        else if (caseSprite == sprite7)
        {
            GetComponent<AudioSource>().PlayOneShot(seven, 35);
        }
        else if (caseSprite == sprite8)
        {
            GetComponent<AudioSource>().PlayOneShot(eight, 35);
        }
        else if (caseSprite == sprite9)
        {
            GetComponent<AudioSource>().PlayOneShot(nine, 35);
        }
        else if (caseSprite == sprite10)
        {
            GetComponent<AudioSource>().PlayOneShot(ten, 35);
        }
        else if (caseSprite == sprite11)
        {
            GetComponent<AudioSource>().PlayOneShot(ele, 35);
        }
        else if (caseSprite == sprite12)
        {
            GetComponent<AudioSource>().PlayOneShot(twel, 35);
        }
        else if (caseSprite == sprite13)
        {
            GetComponent<AudioSource>().PlayOneShot(thirtin, 35);
        }
        else if (caseSprite == sprite14)
        {
            GetComponent<AudioSource>().PlayOneShot(fourtin, 35);
        }
        else if (caseSprite == sprite15)
        {
            GetComponent<AudioSource>().PlayOneShot(fiftin, 35);
        }
        else if (caseSprite == sprite16)
        {
            GetComponent<AudioSource>().PlayOneShot(sixtin, 35);
        }
        else if (caseSprite == sprite17)
        {
            GetComponent<AudioSource>().PlayOneShot(seventin, 35);
        }
        else if (caseSprite == sprite18)
        {
            GetComponent<AudioSource>().PlayOneShot(eighttin, 35);
        }
        else if (caseSprite == sprite19)
        {
            GetComponent<AudioSource>().PlayOneShot(ninetin, 35);
        }
        else if (caseSprite == sprite20)
        {
            GetComponent<AudioSource>().PlayOneShot(twenty, 35);
        }
    }
    /// <summary>
    /// Index 0 deals a new round, 1 shows an ad and loads the Home scene, and 2 to 7 are taps on
    /// A1, A2, A3, B1, B2 and B3; taps on disabled tiles do nothing.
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
                // A first tap fills ftSr and plays its clip, and a tap on a different tile fills
                // stSr. Tapping the same tile again leaves stSr null, so checkMatch has no pair to
                // compare.
                if (srA1.enabled == true)
                {
                    if (ftSr == null)
                    {
                        ftSr = srA1;
                        PlayAudio(srA1.sprite);
                    }
                    else if (stSr == null && ftSr != srA1)
                    {
                        stSr = srA1;
                    }
                    // checkMatch runs after either kind of tap; with only ftSr set, it just runs
                    // the all-hidden test.
                    checkMatch();
                }                
                break;
            case 3:
                if (srA2.enabled == true)
                {
                    if (ftSr == null)
                    {
                        ftSr = srA2;
                        ftSrAni = srAniA2;
                        PlayAudio(srA2.sprite);
                    }
                    else if (stSr == null && ftSr != srA2)
                    {
                        stSrAni = srAniA2;
                        stSr = srA2;
                    }
                    checkMatch();
                }  
                break;
            case 4:
                if (srA3.enabled == true)
                {
                    if (ftSr == null)
                    {
                        ftSrAni = srAniA3;
                        ftSr = srA3;
                        PlayAudio(srA3.sprite);
                    }
                    else if (stSr == null && ftSr != srA3)
                    {
                        stSrAni = srAniA3;
                        stSr = srA3;
                    }
                    checkMatch();
                }
                break;
            case 5:
                if (srB1.enabled == true)
                {
                    if (ftSr == null)
                    {
                        ftSr = srB1;
                        ftSrAni = srAniB1;
                        PlayAudio(srB1.sprite);
                    }
                    else if (stSr == null && ftSr != srB1)
                    {
                        stSrAni = srAniB1;
                        stSr = srB1;
                    }
                    checkMatch();
                }
                break;
            case 6:
                if (srB2.enabled == true)
                {
                    if (ftSr == null)
                    {
                        ftSr = srB2;
                        ftSrAni = srAniB2;
                        PlayAudio(srB2.sprite);
                    }
                    else if (stSr == null && ftSr != srB2)
                    {
                        stSrAni = srAniB2;
                        stSr = srB2;
                    }
                    checkMatch();
                }
                break;
            case 7:
                if (srB3.enabled == true)
                {
                    if (ftSr == null)
                    {
                        ftSr = srB3;
                        ftSrAni = srAniB3;
                        PlayAudio(srB3.sprite);
                    }
                    else if (stSr == null && ftSr != srB3)
                    {
                        stSr = srB3;
                        stSrAni = srAniB3;
                    }
                    checkMatch();
                }
                break;
        }
    }
}
