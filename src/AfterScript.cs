/*
 * Runs a Unity UI matching round: a question image shows one of twenty sprites, and the player
 * taps whichever of three answer images has a sprite name equal to the question sprite's number
 * plus one. refreshValues draws the question. setSecondRnd and getRandNo then place the right
 * answer and two distractors in a rotating slot layout. Click_Event sends taps on a slot into
 * checkMatch, which compares sprite names, plays sounds and keeps a net score in correctCount.
 * When that score passes five, checkMatch hides the round and shows a reward image that cycles
 * through four sprites. Start must run before any click so the cached Image fields exist.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class AfterScript : MonoBehaviour {

	/// <summary>
	/// Animated objects for the three answer slots (A1 to A3) and the question (Q1, Q2); each
	/// carries an Image and a child Animator that is replayed on refresh.
	/// </summary>
	public GameObject srAniA1;
	public GameObject srAniA2;
	public GameObject srAniA3;
	public GameObject srAniQ1;
	public GameObject srAniQ2;

	/// <summary>
	/// PlayAudio plays these twenty clips for spriteQ1 through spriteQ20, in the same order.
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
	/// Images cached in Start from the matching GameObjects; refreshValues fetches the same
	/// components again from the same objects, so they stay in step.
	/// </summary>
	private Image srA1;
	private Image srA2;
	private Image srA3;
	private Image srQ1;
	private Image srQ2;

	/// <summary>
	/// The answer Image being judged. Click_Event sets it and checkMatch clears it after either
	/// outcome.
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
	/// checkMatch plays one of Aud1 to Aud9 at random after a right pick, and Aud10 after a wrong
	/// one.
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
	private RuntimePlatform platform = Application.platform;
	/// <summary>
	/// Net score: +1 per right pick, -1 per wrong pick, so it can go negative. Passing 5 triggers
	/// the reward screen and resets it to 0.
	/// </summary>
	private int correctCount = 0;
	/// <summary>
	/// Which of the four reward sprites comes next (0 to 3); it keeps going across rounds.
	/// </summary>
	private int greatCount = 0;
	/// <summary>
	/// Slot layout (0 to 5) for the next round's answers. It starts at 0, so the first round always
	/// puts the right answer in slot A1.
	/// </summary>
	private int sendSecondLevel = 0;
	// Use this for initialization
	void Start () {
		srA1 = srAniA1.GetComponent<UnityEngine.UI.Image> ();
		srA2 = srAniA2.GetComponent<UnityEngine.UI.Image> ();
		srA3 = srAniA3.GetComponent<UnityEngine.UI.Image> ();
		srQ1 = srAniQ1.GetComponent<UnityEngine.UI.Image> ();
		srQ2 = srAniQ2.GetComponent<UnityEngine.UI.Image> ();

		matchCorrectAni.SetActive (false);
		matchIncorrectAni.SetActive (false);
		matchGreatAni.SetActive (false);
		refreshValues ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Converts a screen position to world space and returns the name of the 2D collider at that
	/// point, or an empty string if there is none.
	/// </summary>
	private string checkTouch(Vector3 pos){
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		Collider2D hit = Physics2D.OverlapPoint(touchPos);
		if(hit){
			return hit.transform.gameObject.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Tweens the background image's alpha to 1 (true) or 0 (false) over half a second with
	/// DOTween.
	/// </summary>
	public void setBGforMonkey(bool fade){
		if (fade) {
			_BG_Monkey.DOFade (1, 0.5f);
		} else {
			_BG_Monkey.DOFade (0, 0.5f);
		}

	}

	private void checkMatch() {
		if (ftSr != null) {
			int matchIndex = 0;
			// If the question sprite's name is not an integer, TryParse leaves 0, and only an
			// answer named "1" will match.
			int.TryParse(srQ1.sprite.name, out matchIndex);
			// Right when the chosen sprite's name is the question number plus one; e.g. a question
			// named "7" needs an answer named "8".
			if (ftSr.sprite.name == (matchIndex + 1).ToString ()) {
				// Trace from 5: this branch is skipped and the count becomes 6. That skips
				// refreshValues and falls into the reward block below, so a sixth net right pick
				// ends the round.
				if (correctCount < 5) {
					matchCorrectAni.SetActive (true);
					Animator corAni = matchCorrectAni.GetComponentInChildren<Animator> ();
					corAni.Play (0);
					_BG_Monkey.DOFade (0, 0.5f);
				} else {
					setBGforMonkey (true);
					matchCorrectAni.SetActive (false);
				}
				playAncAudio ();
				// Hiding the picked image makes Click_Event ignore further taps on it.
				ftSr.enabled = false;
				ftSr = null;
				correctCount = correctCount + 1;
				if (correctCount <= 5) {
					refreshValues ();
				}
			} else {
				GetComponent<AudioSource>().PlayOneShot (Aud10, 35);

				ftSr = null;
				correctCount = correctCount - 1;
			}
		}
		// Hides question and answers, picks the next reward sprite and plays its animation. Only
		// Click_Event index 0 draws a new question after this.
		if (correctCount > 5) {
			srQ1.enabled = false;
			srQ2.enabled = false;

			srA1.enabled = false;
			srA2.enabled = false;
			srA3.enabled = false;

			setGreatSprite ();

			matchGreatAni.SetActive (true);
			Animator corAni = matchGreatAni.GetComponentInChildren<Animator> ();
			corAni.Play (0);
			correctCount=0;
		}
	}

	private void playAncAudio(){
		// The int overload excludes the maximum, so only 1 to 9 come up and Aud10 is never chosen
		// here.
		switch (Random.Range (1, 10)) {
		case 1:
			GetComponent<AudioSource>().PlayOneShot (Aud1, 35);
			break;
		case 2:
			GetComponent<AudioSource>().PlayOneShot (Aud2, 35);
			break;
		case 3:
			GetComponent<AudioSource>().PlayOneShot (Aud3, 35);
			break;
		case 4:
			GetComponent<AudioSource>().PlayOneShot (Aud4, 35);
			break;
		case 5:
			GetComponent<AudioSource>().PlayOneShot (Aud5, 35);
			break;
		case 6:
			GetComponent<AudioSource>().PlayOneShot (Aud6, 35);
			break;
		case 7:
			GetComponent<AudioSource>().PlayOneShot (Aud7, 35);
			break;
		case 8:
			GetComponent<AudioSource>().PlayOneShot (Aud8, 35);
			break;
		case 9:
			GetComponent<AudioSource>().PlayOneShot (Aud9, 35);
			break;
		}
	}

	private void setGreatSprite(){
		Image srGreat = matchGreatAni.GetComponent<UnityEngine.UI.Image> ();
		// Cycles Good, VeryGood, Great, Excellent, then back to Good.
		switch (greatCount) {
		case 0:
			srGreat.sprite = matchGoodSpr;
			greatCount = 1;
			break;
		case 1:
			srGreat.sprite = matchVeryGoodSpr;
			greatCount = 2;
			break;
		case 2:
			srGreat.sprite = matchGreatSpr;
			greatCount = 3;
			break;
		case 3:
			srGreat.sprite = matchExcellentSpr;
			greatCount = 0;
			break;
		}
	}

	/// <summary>
	/// Waits waitTime seconds and then ends without doing anything else.
	/// </summary>
	IEnumerator WaitAndCallback(float waitTime){		
		yield return new WaitForSeconds (waitTime);
	}

	private void refreshValues(){
		matchGreatAni.SetActive (false);

		// Gives 1 to 18, so the right answer number fstInt+1 is 2 to 19.
		int fstInt = Random.Range (1, 19);

		Image srQ1 = srAniQ1.GetComponent<UnityEngine.UI.Image> ();
		srQ1.enabled = true;
		srQ1.sprite = getSpriteQ (fstInt);
		Animator anq1 = srAniQ1.GetComponentInChildren<Animator> ();
		anq1.Play (0);

		// Q2 is only re-enabled and re-animated; its sprite stays as set elsewhere.
		srQ2.enabled = true;
		Animator anq2 = srAniQ2.GetComponentInChildren<Animator> ();
		anq2.Play (0);

		int rno1 = 0;
		int rno2 = 0;
		int rno3 = 0;
		setSecondRnd (fstInt+1, out rno1, out rno2, out rno3);

		Image srA1 = srAniA1.GetComponent<UnityEngine.UI.Image> ();
		srA1.enabled = true;
		srA1.sprite = getSprite (rno1);

		Image srA2 = srAniA2.GetComponent<UnityEngine.UI.Image> ();
		srA2.enabled = true;
		srA2.sprite = getSprite (rno2);

		Image srA3 = srAniA3.GetComponent<UnityEngine.UI.Image> ();
		srA3.enabled = true;
		srA3.sprite = getSprite (rno3);

		Animator animA1 = srAniA1.GetComponentInChildren<Animator> ();
		animA1.Play (0);
		Animator animA2 = srAniA2.GetComponentInChildren<Animator> ();
		animA2.Play (0);
		Animator animA3 = srAniA3.GetComponentInChildren<Animator> ();
		animA3.Play (0);
	}

	private void setSecondRnd(int fst, out int rfst, out int rsnd, out int rtrd){
		// These defaults give the out parameters a value on every path, which the compiler
		// requires because the chain below has no final else.
		rfst = fst;
		rsnd = getRandNo(fst, 1);
		rtrd = getRandNo(fst, 2);
		// Layouts (slot A1, A2, A3): 0 right/low/high, 1 high/right/low, 2 low/high/right, 3
		// low/right/high, 4 high/low/right, 5 right/high/low. Low is a draw from 1 to 9 and high a
		// draw from 11 to 20. Each slot holds the right answer in two of the six layouts, and
		// every branch draws the next layout.
		if (sendSecondLevel == 0) {
			rfst = fst;
			rsnd = getRandNo (fst, 1);
			rtrd = getRandNo (fst, 2);
			sendSecondLevel = Random.Range (0, 6);
			return;
		}
		if (sendSecondLevel == 1) {
			rfst = getRandNo(fst, 2);
			rsnd = fst;
			rtrd = getRandNo (fst, 1);
			sendSecondLevel = Random.Range (0, 6);
			return;
		}
		if (sendSecondLevel == 2) {
			rfst = getRandNo(fst, 1);
			rsnd = getRandNo (fst, 2);
			rtrd = fst;
			sendSecondLevel = Random.Range (0, 6);
			return;
		}
		if (sendSecondLevel == 3) {
			rfst = getRandNo(fst, 1);
			rsnd = fst;
			rtrd = getRandNo (fst, 2);
			sendSecondLevel = Random.Range (0, 6);
			return;
		}
		if (sendSecondLevel == 4) {
			rfst = getRandNo(fst, 2);
			rsnd = getRandNo (fst, 1);
			rtrd = fst;
			sendSecondLevel = Random.Range (0, 6);
			return;
		}
		if (sendSecondLevel == 5) {
			rfst = fst;
			rsnd = getRandNo (fst, 2);
			rtrd = getRandNo (fst, 1);
			sendSecondLevel = Random.Range (0, 6);
			return;
		}
	}

	private int getRandNo(int fstNo, int genNo){
		int rest = PlayerPrefs.GetInt("Purchsed123",0);
		int rand = 1;
		// Draws 1 to 9 for genNo 1, otherwise 11 to 20, and redraws while it equals the right
		// answer. The two ranges don't overlap, so the two distractors never match, and 10 is
		// never drawn.
		do {
			if (genNo==1) {
				rand = Random.Range (1, 10);
			} else {
				rand = Random.Range (11, 21);
			}
		} while (rand == fstNo);
		return rand;
	}

	private Sprite getSprite(int spriteNo){
		Sprite tempSprite = spriteQ1;
		// Maps 1 to 20 onto spriteQ1 to spriteQ20; any other number falls back to spriteQ1.
		switch (spriteNo) {
		case 1:
			tempSprite = spriteQ1;
			break;
		case 2:
			tempSprite = spriteQ2;
			break;
		case 3:
			tempSprite = spriteQ3;
			break;
		case 4:
			tempSprite = spriteQ4;
			break;
		case 5:
			tempSprite = spriteQ5;
			break;
		case 6:
			tempSprite = spriteQ6;
			break;
		case 7:
			tempSprite = spriteQ7;
			break;
		case 8:
			tempSprite = spriteQ8;
			break;
		case 9:
			tempSprite = spriteQ9;
			break;
		case 10:
			tempSprite = spriteQ10;
			break;
		case 11:
			tempSprite = spriteQ11;
			break;
		case 12:
			tempSprite = spriteQ12;
			break;
		case 13:
			tempSprite = spriteQ13;
			break;
		case 14:
			tempSprite = spriteQ14;
			break;
		case 15:
			tempSprite = spriteQ15;
			break;
		case 16:
			tempSprite = spriteQ16;
			break;
		case 17:
			tempSprite = spriteQ17;
			break;
		case 18:
			tempSprite = spriteQ18;
			break;
		case 19:
			tempSprite = spriteQ19;
			break;
		case 20:
			tempSprite = spriteQ20;
			break;
		}
		return tempSprite;
	}

	private Sprite getSpriteQ(int spriteNo){
		Sprite tempSprite = spriteQ1;
		switch (spriteNo) {
		case 1:
			tempSprite = spriteQ1;
			break;
		case 2:
			tempSprite = spriteQ2;
			break;
		case 3:
			tempSprite = spriteQ3;
			break;
		case 4:
			tempSprite = spriteQ4;
			break;
		case 5:
			tempSprite = spriteQ5;
			break;
		case 6:
			tempSprite = spriteQ6;
			break;
		case 7:
			tempSprite = spriteQ7;
			break;
		case 8:
			tempSprite = spriteQ8;
			break;
		case 9:
			tempSprite = spriteQ9;
			break;
		case 10:
			tempSprite = spriteQ10;
			break;
		case 11:
			tempSprite = spriteQ11;
			break;
		case 12:
			tempSprite = spriteQ12;
			break;
		case 13:
			tempSprite = spriteQ13;
			break;
		case 14:
			tempSprite = spriteQ14;
			break;
		case 15:
			tempSprite = spriteQ15;
			break;
		case 16:
			tempSprite = spriteQ16;
			break;
		case 17:
			tempSprite = spriteQ17;
			break;
		case 18:
			tempSprite = spriteQ18;
			break;
		case 19:
			tempSprite = spriteQ19;
			break;
		case 20:
			tempSprite = spriteQ20;
			break;
		}
		return tempSprite;
	}

	private void PlayAudio(Sprite caseSprite){
		// The first sprite whose name matches wins; if no name matches, no clip plays.
		if (caseSprite.name == spriteQ1.name) {
			GetComponent<AudioSource>().PlayOneShot (one, 35);
		} else if (caseSprite.name == spriteQ2.name) {
			GetComponent<AudioSource>().PlayOneShot (two, 35);
		} else if (caseSprite.name == spriteQ3.name) {
			GetComponent<AudioSource>().PlayOneShot (three, 35);
		} else if (caseSprite.name == spriteQ4.name) {
			GetComponent<AudioSource>().PlayOneShot (four, 35);
		} else if (caseSprite.name == spriteQ5.name) {
			GetComponent<AudioSource>().PlayOneShot (five, 35);
		} else if (caseSprite.name == spriteQ6.name) {
			GetComponent<AudioSource>().PlayOneShot (six, 35);
		} else if (caseSprite.name == spriteQ7.name) {
			GetComponent<AudioSource>().PlayOneShot (seven, 35);
		} else if (caseSprite.name == spriteQ8.name) {
			GetComponent<AudioSource>().PlayOneShot (eight, 35);
		} else if (caseSprite.name == spriteQ9.name) {
			GetComponent<AudioSource>().PlayOneShot (nine, 35);
		} else if (caseSprite.name == spriteQ10.name) {
			GetComponent<AudioSource>().PlayOneShot (ten, 35);
		} else if (caseSprite.name == spriteQ11.name) {
			GetComponent<AudioSource>().PlayOneShot (ele, 35);
		} else if (caseSprite.name == spriteQ12.name) {
			GetComponent<AudioSource>().PlayOneShot (twel, 35);
		} else if (caseSprite.name == spriteQ13.name) {
			GetComponent<AudioSource>().PlayOneShot (thirtin, 35);
		} else if (caseSprite.name == spriteQ14.name) {
			GetComponent<AudioSource>().PlayOneShot (fourtin, 35);
		} else if (caseSprite.name == spriteQ15.name) {
			GetComponent<AudioSource>().PlayOneShot (fiftin, 35);
		} else if (caseSprite.name == spriteQ16.name) {
			GetComponent<AudioSource>().PlayOneShot (sixtin, 35);
		} else if (caseSprite.name == spriteQ17.name) {
			GetComponent<AudioSource>().PlayOneShot (seventin, 35);
		} else if (caseSprite.name == spriteQ18.name) {
			GetComponent<AudioSource>().PlayOneShot (eighttin, 35);
		} else if (caseSprite.name == spriteQ19.name) {
			GetComponent<AudioSource>().PlayOneShot (ninetin, 35);
		} else if (caseSprite.name == spriteQ20.name) {
			GetComponent<AudioSource>().PlayOneShot (twenty, 35);
		}
	}

	public void Click_Event(int index){
		switch (index) {
		case 0:
			// Shows an ad and draws a fresh question without resetting correctCount or greatCount.
			AdmobAds.showAds();
			refreshValues ();
			break;
		case 1:
			AdmobAds.showAds();
			SceneManager.LoadScene("Home");
			break;
		case 2:
			// Slots act only while enabled, so taps on an image hidden by a right pick or by the
			// reward screen do nothing.
			if (srA1.enabled) {
				ftSr = srA1;
				checkMatch ();
			}
			break;
		case 3:
			if (srA2.enabled) {
				ftSr = srA2;
				checkMatch ();
			}
			break;
		case 4:
			if (srA3.enabled) {
				ftSr = srA3;
				checkMatch ();
			}
			break;
		case 5:
			// Plays the clip for the current question sprite; indexes outside 0 to 5 are ignored.
			PlayAudio (srQ1.sprite);
			break;
		default:
			break;
		}
	}
}
