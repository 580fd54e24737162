/*
 * Runs a "tap the smallest picture" game on four picture slots. Each round draws four different
 * numbers from 1 to 20 and shows the matching sprites. A tap counts as correct when the tapped
 * sprite's name parses to a number below the other three. UI buttons call Click_Event, which
 * records the tapped Image in ftSr and then calls checkMatch. A correct tap plays a random praise
 * clip and deals a new round through refreshValues, and a wrong tap plays Aud10 and lowers the
 * count. When the net count passes five, the slots are hidden, a rotating rating sprite is shown
 * and the background fades in, until Click_Event(0) deals again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class SmallestScript : MonoBehaviour
{
	/// <summary>
	/// Each slot object needs an Image and a child Animator: Start caches the Images, and
	/// refreshValues swaps their sprites and restarts the Animators.
	/// </summary>
	public GameObject srAniQ1;
	public GameObject srAniQ2;
	public GameObject srAniQ3;
	public GameObject srAniQ4;

	/// <summary>
	/// These are number clips for PlayAudio, paired by position with spriteQ1 through spriteQ20, so
	/// one goes with spriteQ1 and twenty with spriteQ20.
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
	/// srQ1 to srQ4 are the cached slot Images. ftSr holds the Image just tapped; Click_Event sets
	/// it and checkMatch clears it after judging.
	/// </summary>
	private Image srQ1, srQ2, srQ3, srQ4, ftSr;

	public AudioClip aduMatch;
	public AudioClip aduNotMatch;

	/// <summary>
	/// These are the result animation objects. The Image on matchGreatAni itself receives one of
	/// the four rating sprites below.
	/// </summary>
	public GameObject matchCorrectAni;
	public GameObject matchIncorrectAni;
	public GameObject matchGreatAni;
	public Sprite matchGoodSpr;
	public Sprite matchVeryGoodSpr;
	public Sprite matchGreatSpr;
	public Sprite matchExcellentSpr;
    /// <summary>
    /// getSpriteQ picks these sprites by index 1 to 20. checkMatch ranks them by parsing their
    /// asset names as integers, so the names decide which picture is smallest.
    /// </summary>
    public Sprite spriteQ1, spriteQ2, spriteQ3, spriteQ4, spriteQ5, spriteQ6, spriteQ7, spriteQ8, spriteQ9, spriteQ10, spriteQ11, spriteQ12, spriteQ13, spriteQ14, spriteQ15, spriteQ16, spriteQ17, spriteQ18, spriteQ19, spriteQ20;
	/// <summary>
	/// Aud1 to Aud9 are picked at random as praise after a correct tap. Aud10 plays on a wrong tap.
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
	/// Counts net correct taps in the current set. It rises on a correct tap, falls on a wrong one
	/// and can go below zero. It resets to 0 once it exceeds 5.
	/// </summary>
	int correctCount;
	/// <summary>
	/// Selects the next rating sprite as an index from 0 to 3. setGreatSprite advances it and wraps
	/// from 3 back to 0.
	/// </summary>
	int greatCount;
    private RuntimePlatform platform = Application.platform;
    void Start()
    {
        srQ1 = srAniQ1.GetComponent<Image>();
		srQ2 = srAniQ2.GetComponent<Image>();
		srQ3 = srAniQ3.GetComponent<Image>();
		srQ4 = srAniQ4.GetComponent<Image>();

		matchCorrectAni.SetActive(false);
		matchIncorrectAni.SetActive(false);
		matchGreatAni.SetActive(false);

        // Deals the first round as soon as the scene starts.
        refreshValues();
    }

    // Update is called once per frame
    void Update()
    {
    }

	/// <summary>
	/// use during touch event.
	/// Called when user press finger, determine collider is under the finger press point. 
	/// This function returns the gameobject's name if find collider, otherwisel return empty string.
	/// </summary>
	/// <returns>The touch.</returns>
	/// <param name="pos">Position.</param>
	string checkTouch(Vector3 pos)
	{
		// Needs a camera tagged as main. Only x and y of the converted point are kept for the 2D
		// overlap test.
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		// If several colliders cover the point, OverlapPoint returns just one of them.
		Collider2D hit = Physics2D.OverlapPoint(touchPos);
		if (hit)
		{
			return hit.transform.gameObject.name;
		}
		return string.Empty;
	}

    public void setBGforMonkey(bool fade){
        // Passing true fades the background fully in and false fades it fully out, each over half
        // a second. refreshValues fades it out and a completed set fades it in.
        if(fade){
            _BG_Monkey.DOFade(1f, 0.5f);
        }else{
            _BG_Monkey.DOFade(0f, 0.5f);
        }
    }

	private void checkMatch(int spriteCall)
	{
		int qm, nq1, nq2, nq3, nq4;
		if (ftSr != null)
		{
			// When a name isn't an integer, TryParse leaves 0 in the out value, so that sprite
			// would rank as the smallest.
			int.TryParse(ftSr.sprite.name, out qm);
			int.TryParse(srQ1.sprite.name, out nq1);
			int.TryParse(srQ2.sprite.name, out nq2);
			int.TryParse(srQ3.sprite.name, out nq3);
			int.TryParse(srQ4.sprite.name, out nq4);

			// The tapped slot is compared with the other three using strict less-than. With
			// numbers 4, 9, 2, 15, spriteCall 3 (value 2) is correct, while spriteCall 1 fails
			// because 4 is not below 2.
			if ((spriteCall == 1 && qm < nq2 && qm < nq3 && qm < nq4) ||
				(spriteCall == 2 && qm < nq1 && qm < nq3 && qm < nq4) ||
				(spriteCall == 3 && qm < nq1 && qm < nq2 && qm < nq4) ||
				(spriteCall == 4 && qm < nq1 && qm < nq2 && qm < nq3))
			{
				matchCorrectAni.SetActive(true);

				Animator anim;
				anim = matchCorrectAni.GetComponentInChildren<Animator>();
				anim.Play(0);
                playAncAudio();

                // The tapped slot is hidden and ftSr is cleared. If a refresh follows,
                // refreshValues turns all four slots back on.
                ftSr.enabled = false;

				ftSr = null;

				correctCount++;

				// Through the fifth net correct tap a fresh round is dealt. On the sixth no round
				// is dealt, and the completion block below takes over.
				if(correctCount <=5){
					refreshValues();
				}

			}
			else
			{
                GetComponent<AudioSource>().PlayOneShot(Aud10, 35f);

				ftSr = null;

				// No new round is dealt, so the player retries the same pictures. For example,
				// five correct and then one wrong leaves the count at 4, so two more correct taps
				// are needed.
				correctCount--;
			}
		}

		// Reached when the count goes from 5 to 6. Hiding all slots makes Click_Event ignore taps
		// on them until Click_Event(0) calls refreshValues.
		if(correctCount >5){
			srQ1.enabled = false;
			srQ2.enabled = false;
			srQ3.enabled = false;
			srQ4.enabled = false;

            setGreatSprite();

			matchGreatAni.SetActive(true);

			Animator anim;
			anim = matchGreatAni.GetComponentInChildren<Animator>();
			anim.Play(0);

			correctCount = 0;

            setBGforMonkey(true);
            matchCorrectAni.SetActive(false);
        }
    }

    void playAncAudio()
    {

        // Integer Random.Range excludes its upper bound, so this yields 1 to 9 and every case can
        // occur. The 35 passed to PlayOneShot is its volume scale.
        switch (UnityEngine.Random.Range(1, 10))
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

    void setGreatSprite()
	{
		Image loadImage;
		loadImage = matchGreatAni.GetComponent<Image>();

		// Shows Good, Very Good, Great and then Excellent on successive completed sets, and then
		// starts over. greatCount is a plain field, so a reloaded scene starts again at Good.
		switch (greatCount)
		{
			case 0:
				loadImage.sprite = matchGoodSpr;
				greatCount = 1;
				break;
			case 1:
				loadImage.sprite = matchVeryGoodSpr;
				greatCount = 2;
				break;
			case 2:
				loadImage.sprite = matchGreatSpr;
				greatCount = 3;
				break;

			case 3:
				loadImage.sprite = matchExcellentSpr;
				greatCount = 0;
				break;
		}
	}

	/// <summary>
	/// When run as a coroutine, waits waitTime seconds and then finishes without doing anything
	/// else.
	/// </summary>
	IEnumerator WaitAndCallback(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
	}

    void refreshValues()
    {
        setBGforMonkey(false);
        // The stored value is replaced by 11 on the next line, so every draw below takes the 1 to
        // 20 branch.
        int itemBought = PlayerPrefs.GetInt("Purchsed123", 0);
        itemBought = 11;

        matchGreatAni.SetActive(false);

		Image loadImage;

		int newNo;
        // Random.Range(1, 10) gives 1 to 9, and Random.Range(1, 21) gives 1 to 20, because the
        // upper bound is excluded.
        newNo = UnityEngine.Random.Range(1, 10);

        if (itemBought == 11)
        {
            newNo = UnityEngine.Random.Range(1, 21);
        }
		loadImage = srAniQ1.GetComponent<Image>();
		loadImage.enabled = true;
		loadImage.sprite = getSpriteQ(newNo);

		Animator anim;
		anim = srAniQ1.GetComponentInChildren<Animator>();
		anim.Play(0);

        int newNo1;
		// Redraws until this number differs from the first slot's. The later loops check against
		// every earlier slot, so the four slots always show four different sprites. For example,
		// draws of 7, then 7, then 3 leave slot 2 with spriteQ3.
		do
		{
			newNo1 = UnityEngine.Random.Range(1, 10);

			if (itemBought == 11)
			{
				newNo1 = UnityEngine.Random.Range(1, 21);
			}
		}
		while (newNo == newNo1);

		loadImage = srAniQ2.GetComponent<Image>();
		loadImage.enabled = true;
		loadImage.sprite = getSpriteQ(newNo1);

		anim = srAniQ2.GetComponentInChildren<Animator>();
		anim.Play(0);

		int newNo2;
		do
		{
			newNo2 = UnityEngine.Random.Range(1, 10);

			if (itemBought == 11)
			{
				newNo2 = UnityEngine.Random.Range(1, 21);
			}
		}
		while (newNo == newNo2 || newNo1 == newNo2);

		loadImage = srAniQ3.GetComponent<Image>();
		loadImage.enabled = true;
		loadImage.sprite = getSpriteQ(newNo2);
		anim = srAniQ3.GetComponentInChildren<Animator>();
		anim.Play(0);

		int newNo3;
		do
		{
			newNo3 = UnityEngine.Random.Range(1, 10);

			if (itemBought == 11)
			{
				newNo3 = UnityEngine.Random.Range(1, 21);
			}
		}
		while (newNo == newNo3 || newNo1 == newNo3 || newNo2 == newNo3);

		// Slot 4 is filled last, after its number has been checked against all three earlier
		// slots.
		loadImage = srAniQ4.GetComponent<Image>();
		loadImage.enabled = true;
		loadImage.sprite = getSpriteQ(newNo3);
		anim = srAniQ4.GetComponentInChildren<Animator>();
		anim.Play(0);
	}
	/// <summary>
	/// Maps 1 to 20 onto spriteQ1 to spriteQ20. Any other number falls through to the spriteQ1
	/// default.
	/// </summary>
	Sprite getSpriteQ(int spriteNo)
	{
		Sprite showSprite = spriteQ1;

		switch (spriteNo)
		{
			case 1:
				showSprite = spriteQ1;
				break;

			case 2:
				showSprite = spriteQ2;
				break;

			case 3:
				showSprite = spriteQ3;
				break;

			case 4:
				showSprite = spriteQ4;
				break;

			case 5:
				showSprite = spriteQ5;
				break;

			case 6:
				showSprite = spriteQ6;
				break;

			case 7:
				showSprite = spriteQ7;
				break;

			case 8:
				showSprite = spriteQ8;
				break;

			case 9:
				showSprite = spriteQ9;
				break;

			case 10:
				showSprite = spriteQ10;
				break;

			case 11:
				showSprite = spriteQ11;
				break;
			case 12:
				showSprite = spriteQ12;
				break;
			case 13:
				showSprite = spriteQ13;
				break;
			case 14:
				showSprite = spriteQ14;
				break;
			case 15:
				showSprite = spriteQ15;
				break;
			case 16:
				showSprite = spriteQ16;
				break;
			case 17:
				showSprite = spriteQ17;
				break;
			case 18:
				showSprite = spriteQ18;
				break;
			case 19:
				showSprite = spriteQ19;
				break;
			case 20:
				showSprite = spriteQ20;
				break;
		}
		return showSprite;
	}

	/// <summary>
	/// Matches by sprite name rather than by reference and plays the clip of the first matching
	/// name. A sprite whose name matches none of the twenty plays nothing.
	/// </summary>
	void PlayAudio(Sprite caseSprite)
	{
        if (caseSprite.name == spriteQ1.name)
        {
            GetComponent<AudioSource>().PlayOneShot(one, 35f);
        }
        else if (caseSprite.name == spriteQ2.name)
        {
            GetComponent<AudioSource>().PlayOneShot(two, 35f);
        }
        else if (caseSprite.name == spriteQ3.name)
        {
            GetComponent<AudioSource>().PlayOneShot(three, 35f);
        }
        else if (caseSprite.name == spriteQ4.name)
        {
            GetComponent<AudioSource>().PlayOneShot(four, 35f);
        }
        else if (caseSprite.name == spriteQ5.name)
        {
            GetComponent<AudioSource>().PlayOneShot(five, 35f);
        }
        else if (caseSprite.name == spriteQ6.name)
        {
            GetComponent<AudioSource>().PlayOneShot(six, 35f);
        }
        else if (caseSprite.name == spriteQ7.name)
        {
            GetComponent<AudioSource>().PlayOneShot(seven, 35f);
        }
        else if (caseSprite.name == spriteQ8.name)
        {
            GetComponent<AudioSource>().PlayOneShot(eight, 35f);
        }
        else if (caseSprite.name == spriteQ9.name)
        {
            GetComponent<AudioSource>().PlayOneShot(nine, 35f);
        }
        else if (caseSprite.name == spriteQ10.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ten, 35f);
        }
        else if (caseSprite.name == spriteQ11.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ele, 35f);
        }
        else if (caseSprite.name == spriteQ12.name)
        {
            GetComponent<AudioSource>().PlayOneShot(twel, 35f);
        }
        else if (caseSprite.name == spriteQ13.name)
        {
            GetComponent<AudioSource>().PlayOneShot(thirtin, 35f);
        }
        else if (caseSprite.name == spriteQ14.name)
        {
            GetComponent<AudioSource>().PlayOneShot(fourtin, 35f);
        }
        else if (caseSprite.name == spriteQ15.name)
        {
            GetComponent<AudioSource>().PlayOneShot(fiftin, 35f);
        }
        else if (caseSprite.name == spriteQ16.name)
        {
            GetComponent<AudioSource>().PlayOneShot(sixtin, 35f);
        }
        else if (caseSprite.name == spriteQ17.name)
        {
            GetComponent<AudioSource>().PlayOneShot(seventin, 35f);
        }
        else if (caseSprite.name == spriteQ18.name)
        {
            GetComponent<AudioSource>().PlayOneShot(eighttin, 35f);
        }
        else if (caseSprite.name == spriteQ19.name)
        {
            GetComponent<AudioSource>().PlayOneShot(ninetin, 35f);
        }
        else if (caseSprite.name == spriteQ20.name)
        {
            GetComponent<AudioSource>().PlayOneShot(twenty, 35f);
        }
    }

	public void Click_Event(int index)
    {
        // Index 0 deals a new round and index 1 leaves for the Home scene. Indexes 2 to 5 stand
        // for slots 1 to 4 and count only while that slot's Image is enabled. ftSr must be set
        // before checkMatch, because checkMatch reads it.
        switch (index)
        {
            case 0:
                refreshValues();
                break;

            case 1:
                // Calls AdmobAds.showAds and then loads the scene named Home, replacing this one.
                AdmobAds.showAds();
                UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
                break;

            case 2:
                if (srQ1.enabled == true)
                {
                    ftSr = srQ1;
                    checkMatch(1);
                }
                break;

            case 3:
                if (srQ2.enabled == true)
                {
                    ftSr = srQ2;
                    checkMatch(2);
                }
                break;

            case 4:
                if (srQ3.enabled == true)
                {
                    ftSr = srQ3;
                    checkMatch(3);
                }
                break;

            case 5:
                if (srQ4.enabled == true)
                {
                    ftSr = srQ4;
                    checkMatch(4);
                }
                break;

            // Any other index is ignored.
            default:
                break;
        }
	}
}
