/*
 * Runs a "tap the largest" round: four UI image slots each get a distinct random picture whose
 * sprite name is parsed as a number, and the player taps the slot holding the largest. Click_Event
 * routes button taps. A slot tap stores that Image in ftSr and calls checkMatch, which compares
 * the parsed sprite names, plays feedback audio and animations, and moves correctCount up or down.
 * Correct answers deal a new board through refreshValues until the streak passes five; then all
 * slots are hidden and a reward animation shows the next of four praise sprites. Start must run
 * before any tap, because it caches the slot Images that checkMatch and Click_Event read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LargestScript : MonoBehaviour {

	/// <summary>
	/// Slot objects; each needs an Image on itself and an Animator on itself or a child, since
	/// Start and refreshValues fetch both.
	/// </summary>
	public GameObject srAniQ1;

	public GameObject srAniQ2;
	public GameObject srAniQ3;
	public GameObject srAniQ4;

	/// <summary>
	/// Spoken clips that PlayAudio pairs, in order, with spriteQ1 to spriteQ20.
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




	/// <summary>
	/// Images cached from the four slot objects in Start; checkMatch reads their sprite names, and
	/// Click_Event accepts a tap on a slot only while its enabled flag is true.
	/// </summary>
	private Image srQ1;
	private Image srQ2;
	private Image srQ3;
	private Image srQ4;
	/// <summary>
	/// The Image just tapped; Click_Event sets it right before calling checkMatch, and checkMatch
	/// clears it to null on both a right and a wrong answer.
	/// </summary>
	private Image ftSr;
    //sfx
    public AudioClip aduMatch;
    public AudioClip aduNotMatch;

    //prefab ani
    public GameObject matchCorrectAni;
    public GameObject matchIncorrectAni;
    public GameObject matchGreatAni;

    /// <summary>
    /// Four praise sprites that setGreatSprite shows in turn on the reward animation.
    /// </summary>
    public Sprite matchGoodSpr;
    public Sprite matchVeryGoodSpr;
    public Sprite matchGreatSpr;
    public Sprite matchExcellentSpr;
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
	/// Aud1 to Aud9 form the pool playAncAudio picks from after a correct tap; Aud10 plays on a
	/// wrong tap.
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


	/// <summary>
	/// Net streak: +1 per correct tap and -1 per wrong tap, so it can drop below zero; it resets to
	/// 0 once it passes 5.
	/// </summary>
	private int correctCount = 0;
	/// <summary>
	/// Index of the next praise sprite, 0 to 3, kept across rewards so each reward shows the next
	/// one.
	/// </summary>
	private int greatCount = 0;

	private RuntimePlatform platform = Application.platform;
    // Use this for initialization
    void Start()
    {
	    srQ1 = srAniQ1.GetComponent<Image> ();
		srQ2 = srAniQ2.GetComponent<Image> ();
		srQ3 = srAniQ3.GetComponent<Image> ();
		srQ4 = srAniQ4.GetComponent<Image> ();
        // Feedback animations start hidden; checkMatch switches them on when needed.
        matchCorrectAni.SetActive(false);
        matchIncorrectAni.SetActive(false);
        matchGreatAni.SetActive(false);

	    refreshValues ();


    }
    // Update is called once per frame
    void Update()
    {


    }
    string checkTouch(Vector3 pos)
    {
        // The screen position goes through the main camera into world space; the 2D collider at
        // that point, if any, supplies the name, and no hit gives an empty string.
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit)
        {
            return hit.transform.gameObject.name;
        }
        return string.Empty;
    }
	/// <summary>
	/// true fades the background image fully in and false fades it out, both over half a second
	/// with a DOTween tween.
	/// </summary>
	public void setBGforMonkey(bool fade){
		if (fade) {
			_BG_Monkey.DOFade (1.0f, 0.5f);
		} else {
			_BG_Monkey.DOFade (0.0f, 0.5f);
		}
	}
    private void checkMatch(int spriteCall)
    {
        if (ftSr != null)
        {
            int firstCall;
            // TryParse leaves 0 when a name is not a number, so such a sprite counts as smaller
            // than any positive number.
            int.TryParse(ftSr.sprite.name, out firstCall);

            int sr1Call;
            int.TryParse(srQ1.sprite.name, out sr1Call);

            int sr2Call;
            int.TryParse(srQ2.sprite.name, out sr2Call);

            int sr3Call;
            int.TryParse(srQ3.sprite.name, out sr3Call);

            int sr4Call;
            int.TryParse(srQ4.sprite.name, out sr4Call);


            // The tapped slot wins only if its number is strictly greater than those of the other
            // three slots. For example, names 7, 3, 12 and 5 with slot 3 tapped give 12 > 7, 3 and
            // 5, a correct answer. firstCall holds the tapped slot's own value, so each branch
            // leaves that slot out of the comparison.
            if ((spriteCall == 1 && firstCall > sr2Call && firstCall > sr3Call && firstCall > sr4Call ) || (spriteCall == 2 && firstCall > sr1Call && firstCall > sr3Call && firstCall > sr4Call) || (spriteCall == 3 && firstCall > sr1Call && firstCall > sr2Call && firstCall > sr4Call) || (spriteCall == 4 && firstCall > sr1Call && firstCall > sr2Call && firstCall > sr3Call) )
            {
                // At a streak of 0 to 4 the correct animation plays and the background fades out.
                // At 5, the answer that triggers the reward, the background fades in and the
                // correct animation is hidden instead.
                if (correctCount < 5)
                {

                    matchCorrectAni.SetActive(true);
                    Animator ani = matchCorrectAni.GetComponentInChildren<Animator>();
                    ani.Play(0);
                    setBGforMonkey(false);

				}
				else{
					setBGforMonkey(true);
					matchCorrectAni.SetActive(false);
				}
                    playAncAudio();
                   
                // The tapped slot is hidden here; when refreshValues runs next, it re-enables all
                // four slots.
                ftSr.enabled = false;
                ftSr = null;
                correctCount += 1;
                    // No new board is dealt on the answer that takes the streak to 6, because the
                    // reward block below hides all slots instead.
                    if (correctCount <= 5)
                    {
                        refreshValues();
                    }



                
            }
            else
            {
	            // Wrong tap: the buzz clip plays and the streak drops by one, so more correct
	            // answers are needed before the reward.
	            this.GetComponent<AudioSource>().PlayOneShot(Aud10,35f);
                ftSr = null;
                correctCount -= 1;
            }
        }
        // Reached on the sixth net correct answer; for example, six correct taps in a row take the
        // count from 0 to 6. The slots stay hidden until refreshValues runs again, for example
        // through Click_Event index 0, which also hides the reward animation.
        if (correctCount > 5)
        {
            srQ1.enabled = false;
            srQ2.enabled = false;
            srQ3.enabled = false;
            srQ4.enabled = false;

            setGreatSprite();
            matchGreatAni.SetActive(true);
            Animator ani = matchGreatAni.GetComponentInChildren<Animator>();
            ani.Play(0);
            correctCount = 0;
        }
    }
    void playAncAudio()
    {
        // Integer Random.Range excludes its upper bound, so this yields 1 to 9 and every case can
        // occur.
        switch (Random.Range(1, 10))
        {
            case 1:
                this.GetComponent<AudioSource>().PlayOneShot(Aud1,35f);
                break;
            case 2:
                this.GetComponent<AudioSource>().PlayOneShot(Aud2,35f);
                break;
            case 3:
                this.GetComponent<AudioSource>().PlayOneShot(Aud3, 35f);
                break;
            case 4:
                this.GetComponent<AudioSource>().PlayOneShot(Aud4, 35f);
                break;
            case 5:
                this.GetComponent<AudioSource>().PlayOneShot(Aud5, 35f);
                break;
            case 6:
                this.GetComponent<AudioSource>().PlayOneShot(Aud6, 35f);
                break;
            case 7:
                this.GetComponent<AudioSource>().PlayOneShot(Aud7, 35f);
                break;
            case 8:
                this.GetComponent<AudioSource>().PlayOneShot(Aud8, 35f);
                break;
            case 9:
                this.GetComponent<AudioSource>().PlayOneShot(Aud9, 35f);
                break;
        }
    }

    void setGreatSprite()
    {
        // Rotates through good, very good, great and excellent, then wraps back to good on the
        // next reward.
        Image matchPic = matchGreatAni.GetComponent<Image>();
        switch (greatCount)
        {
            case 0:
                matchPic.sprite = matchGoodSpr;
                greatCount = 1;
                break;
            case 1:
                matchPic.sprite = matchVeryGoodSpr;
                greatCount = 2;
                break;
            case 2:
                matchPic.sprite = matchGreatSpr;
                greatCount = 3;
                break;
            case 3:
                matchPic.sprite = matchExcellentSpr;
                greatCount = 0;
                break;
        }
    }

    IEnumerator WaitAndCallback(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }
	/// <summary>
	/// Deals a new board: four distinct numbers from 1 to 20, one per slot; each slot is enabled,
	/// given its sprite and has its animation restarted from the beginning.
	/// </summary>
	void refreshValues(){
		//Purchsed123

		int y = PlayerPrefs.GetInt ("Purchsed123",0);
		y = 11;
		matchGreatAni.SetActive(false);
        
		int sprOrder1 = Random.Range (1, 10);
		if (y == 11) {
			// Range(1, 21) gives 1 to 20, which matches spriteQ1 to spriteQ20 in getSpriteQ.
			sprOrder1 = Random.Range (1, 21);
		}
		Image sr1 = srAniQ1.GetComponent<Image> ();
		sr1.enabled = true;
		sr1.sprite = getSpriteQ (sprOrder1);
		Animator ani1 = srAniQ1.GetComponentInChildren <Animator> ();
		ani1.Play (0);

		int sprOrder2;
		// Redraws until the value differs from the earlier slots, so no two slots show the same
		// picture. With 20 values and at most three taken, each draw has at least a 17 in 20
		// chance of being accepted.
		do {
			sprOrder2 = Random.Range (1, 10);
			if (y == 11) {
				sprOrder2 = Random.Range (1, 21);
			}
		} while (sprOrder1 == sprOrder2);
		Image sr2 = srAniQ2.GetComponent<Image> ();
		sr2.enabled = true;
		sr2.sprite = getSpriteQ (sprOrder2);

		Animator ani2 = srAniQ2.GetComponentInChildren <Animator> ();
		ani2.Play (0);

		int sprOrder3;
		do {
			sprOrder3 = Random.Range (1, 10);
			if (y == 11) {
				sprOrder3 = Random.Range (1, 21);
			}
		} while (sprOrder1 == sprOrder3|| sprOrder2 == sprOrder3);
		Image sr3 = srAniQ3.GetComponent<Image> ();
		sr3.enabled = true;
		sr3.sprite = getSpriteQ (sprOrder3);

		Animator ani3 = srAniQ3.GetComponentInChildren <Animator> ();
		ani3.Play (0);

		int sprOrder4;
		do {
			sprOrder4 = Random.Range (1, 10);
			if (y == 11) {
				sprOrder4 = Random.Range (1, 21);
			}
		} while (sprOrder1 == sprOrder4 || sprOrder2 == sprOrder4 || sprOrder3 == sprOrder4);
		Image sr4 = srAniQ4.GetComponent<Image> ();
		sr4.enabled = true;
		sr4.sprite = getSpriteQ (sprOrder4);
		Animator ani4 = srAniQ4.GetComponentInChildren <Animator> ();
		ani4.Play (0);
	}

	/// <summary>
	/// Maps 1 to 20 onto spriteQ1 to spriteQ20; any other number falls back to spriteQ1.
	/// </summary>
	Sprite getSpriteQ(int spriteNo){
		Sprite qSpr = spriteQ1;
		switch (spriteNo) {
		case 1:
			qSpr = spriteQ1;
			break;
		case 2:
			qSpr = spriteQ2;
			break;
		case 3:
			qSpr = spriteQ3;
			break;
		case 4:
			qSpr = spriteQ4;
			break;
		case 5:
			qSpr = spriteQ5;
			break;
		case 6:
			qSpr = spriteQ6;
			break;
		case 7:
			qSpr = spriteQ7;
			break;
		case 8:
			qSpr = spriteQ8;
			break;
		case 9:
			qSpr = spriteQ9;
			break;
		case 10:
			qSpr = spriteQ10;
			break;
		case 11:
			qSpr = spriteQ11;
			break;
		case 12:
			qSpr = spriteQ12;
			break;
		case 13:
			qSpr = spriteQ13;
			break;
		case 14:
			qSpr = spriteQ14;
			break;
		case 15:
			qSpr = spriteQ15;
			break;
		case 16:
			qSpr = spriteQ16;
			break;
		case 17:
			qSpr = spriteQ17;
			break;
		case 18:
			qSpr = spriteQ18;
			break;
		case 19:
			qSpr = spriteQ19;
			break;
		case 20:
			qSpr = spriteQ20;
			break;
		}
		return qSpr;
	}
	/// <summary>
	/// Compares the sprite name against spriteQ1 to spriteQ20 in order and plays the clip at that
	/// position. The first equal name wins, and a name that matches none plays nothing.
	/// </summary>
	void PlayAudio(Sprite caseSprite){
		if (caseSprite.name == spriteQ1.name) {
            this.GetComponent<AudioSource>().PlayOneShot(one,35f);
		} else if (caseSprite.name == spriteQ2.name) {
            this.GetComponent<AudioSource>().PlayOneShot(two,35f);
		} else if (caseSprite.name == spriteQ3.name) {
            this.GetComponent<AudioSource>().PlayOneShot(three,35f);
		} else if (caseSprite.name == spriteQ4.name) {
            this.GetComponent<AudioSource>().PlayOneShot(four,35f);
		} else if (caseSprite.name == spriteQ5.name) {
            this.GetComponent<AudioSource>().PlayOneShot(five,35f);
		} else if (caseSprite.name == spriteQ6.name) {
            this.GetComponent<AudioSource>().PlayOneShot(six,35f);
		} else if (caseSprite.name == spriteQ7.name) {
            this.GetComponent<AudioSource>().PlayOneShot(seven,35f);
		} else if (caseSprite.name == spriteQ8.name) {
            this.GetComponent<AudioSource>().PlayOneShot(eight,35f);
		} else if (caseSprite.name == spriteQ9.name) {
            this.GetComponent<AudioSource>().PlayOneShot(nine,35f);
		} else if (caseSprite.name == spriteQ10.name) {
            this.GetComponent<AudioSource>().PlayOneShot(ten,35f);
		} else if (caseSprite.name == spriteQ11.name) {
            this.GetComponent<AudioSource>().PlayOneShot(ele,35f);
		} else if (caseSprite.name == spriteQ12.name) {
            this.GetComponent<AudioSource>().PlayOneShot(twel,35f);
		} else if (caseSprite.name == spriteQ13.name) {
            this.GetComponent<AudioSource>().PlayOneShot(thirtin,35f);
		} else if (caseSprite.name == spriteQ14.name) {
            this.GetComponent<AudioSource>().PlayOneShot(fourtin,35f);
		} else if (caseSprite.name == spriteQ15.name) {
            this.GetComponent<AudioSource>().PlayOneShot(fiftin,35f);
		} else if (caseSprite.name == spriteQ16.name) {
            this.GetComponent<AudioSource>().PlayOneShot(sixtin,35f);
		} else if (caseSprite.name == spriteQ17.name) {
            this.GetComponent<AudioSource>().PlayOneShot(seventin,35f);
		} else if (caseSprite.name == spriteQ18.name) {
            this.GetComponent<AudioSource>().PlayOneShot(eighttin,35f);
		} else if (caseSprite.name == spriteQ19.name) {
            this.GetComponent<AudioSource>().PlayOneShot(ninetin,35f);
		} else if (caseSprite.name == spriteQ20.name) {
            this.GetComponent<AudioSource>().PlayOneShot(twenty,35f);
		}
	}

	/// <summary>
	/// Button router: 0 deals a new board, 1 shows an ad and loads Home, and 2 to 5 are taps on
	/// slots 1 to 4.
	/// </summary>
	public void Click_Event(int index){
		switch (index) {

		case 0:
			this.refreshValues ();
			break;

		case 1:
			AdmobAds.showAds ();
			SceneManager.LoadScene ("Home");
			break;

		case 2:			//srAniQ1

            // A hidden slot ignores taps, so a slot cleared by checkMatch cannot be scored again.
            if (srQ1.enabled)
            {
                ftSr = srQ1;
                checkMatch(1);
            }
			break;

		case 3:			//srAniQ2

            if (srQ2.enabled)
            {
                ftSr = srQ2;
                checkMatch(2);
            }
            break;

		case 4:			//srAniQ3

            if (srQ3.enabled)
            {
                ftSr = srQ3;
                checkMatch(3);
            }
            break;

		case 5:			//srAniQ4

            if (srQ4.enabled)
            {
                ftSr = srQ4;
                checkMatch(4);
            }
            break;

		}
	}
}
