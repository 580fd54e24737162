/*
 * Runs a number-sequence round in which the player picks the value that sits between two shown
 * numbers. Click_Event receives button presses and hands answer choices to checkMatch, which
 * scores them, plays feedback and calls refreshValues for the next round. refreshValues draws a
 * start number, shows it and the number two above it, then uses setSecondRnd and getRandNo to put
 * the correct middle value and two distractors into the three answer slots. correctCount,
 * greatCount and sendSecondLevel persist across rounds and drive the feedback animation, the
 * reward sprite and which slot holds the right answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

using Random = UnityEngine.Random;

public class BetweenScript : MonoBehaviour
{
	/// <summary>
	/// Each slot object carries an Image on itself and an Animator on a child; refreshValues
	/// restarts that Animator whenever the slot changes.
	/// </summary>
	public GameObject srAniA1, srAniA2, srAniA3, srAniQ1, srAniQ2, srAniQ3;

	private Image srA1, srA2, srA3;
	private Image srQ1, srQ2, srQ3;
	/// <summary>
	/// Answer Image chosen by the latest click; checkMatch reads it and then sets it back to null.
	/// </summary>
	private Image ftSr;

	public AudioClip one, two, three, four, five, six, seven;
	public AudioClip eight, nine, ten, ele, twel, thirtin, fourtin;
	public AudioClip fiftin, sixtin, seventin, eighttin, ninetin, twenty;

	public AudioClip aduMatch, aduNotMatch;
	public GameObject matchCorrectAni, matchIncorrectAni, matchGreatAni;
	public Sprite matchGoodSpr, matchVeryGoodSpr, matchGreatSpr, matchExcellentSpr;

	/// <summary>
	/// Number sprites 1 to 20, shared by the question and answer slots through getSprite and
	/// getSpriteQ.
	/// </summary>
	public Sprite    spriteQ1, spriteQ2, spriteQ3, spriteQ4, spriteQ5;
	public Sprite    spriteQ6, spriteQ7, spriteQ8, spriteQ9, spriteQ10;
	public Sprite    spriteQ11, spriteQ12, spriteQ13, spriteQ14, spriteQ15;
	public Sprite    spriteQ16, spriteQ17, spriteQ18, spriteQ19, spriteQ20;

	/// <summary>
	/// Aud1 to Aud9 are picked at random for a correct answer; Aud10 plays on a wrong one.
	/// </summary>
	public AudioClip Aud1, Aud2, Aud3, Aud4, Aud5;
	public AudioClip Aud6, Aud7, Aud8, Aud9, Aud10;

	public Image _BG_Monkey;

	private RuntimePlatform platform = Application.platform;
	/// <summary>
	/// correctCount is the net score toward the reward screen, greatCount picks the next reward
	/// sprite, and sendSecondLevel picks the slot that holds the correct answer in the next round.
	/// </summary>
	private int correctCount = 0, greatCount = 0, sendSecondLevel;

	// Use this for initialization
	void Start ()
	{
		// Click_Event and checkMatch read these cached Images, so they must be filled before the
		// first click.
		srA1 = srAniA1.GetComponent<Image> ();
		srA2 = srAniA2.GetComponent<Image> ();
		srA3 = srAniA3.GetComponent<Image> ();
		srQ1 = srAniQ1.GetComponent<Image> ();
		srQ2 = srAniQ2.GetComponent<Image> ();
		srQ3 = srAniQ3.GetComponent<Image> ();

		matchCorrectAni.SetActive (false);
		matchIncorrectAni.SetActive (false);
		matchGreatAni.SetActive (false);
		refreshValues ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Maps a screen position to the name of the 2D collider under it, or an empty string if none
	/// is hit.
	/// </summary>
	string checkTouch (Vector3 pos)
	{
		Vector3 wp = Camera.main.ScreenToWorldPoint (pos);
		Vector2 touchPos = new Vector2 (wp.x, wp.y);
		Collider2D hit = Physics2D.OverlapPoint (touchPos);

		if (hit) {
			return hit.transform.gameObject.name;
		} else {
			return string.Empty;
		}
	}

	/// <summary>
	/// DOTween fades the monkey background to full or zero alpha over half a second.
	/// </summary>
	public void setBGforMonkey (bool fade)
	{
		if (fade) {
			_BG_Monkey.DOFade (1f, 0.5f);
		} else {
			_BG_Monkey.DOFade (0f, 0.5f);
		}
	}

	void checkMatch ()
	{
		if (ftSr != null) {
			int fstSrSp;
			// The answer is checked by sprite name, not by slot: if Q1's sprite is named "7", only
			// an answer named "8" matches. If the name does not parse, fstSrSp stays 0 and only a
			// sprite named "1" matches.
			int.TryParse (srQ1.sprite.name, out fstSrSp);

			if (ftSr.sprite.name == (fstSrSp + 1).ToString ()) {
				
				// With correctCount starting at 0, answers one to five play the correct animation
				// and hide the background. The sixth reaches the else branch with count 5, fades
				// the background in, and moves on to the reward block below.
				if (correctCount < 5) {
					matchCorrectAni.SetActive (true);
					Animator anim = matchCorrectAni.gameObject.GetComponentInChildren<Animator> ();
					anim.Play (0);
					setBGforMonkey (false);
				} else {
					setBGforMonkey (true);
					matchCorrectAni.SetActive (false);

				}
				playAncAudio ();
				// Disabling the chosen slot makes Click_Event ignore further presses on it until
				// refreshValues enables it again.
				ftSr.enabled = false;//take this out if want to show correct match
				ftSr = null;
				correctCount++;
				// When the count reaches 6, no new round is drawn, because the reward block below
				// hides every slot instead.
				if (correctCount <= 5) {
					refreshValues ();
				}
			} else {
				GetComponent<AudioSource> ().PlayOneShot (Aud10, 35f);
				ftSr = null;
				// A wrong answer lowers the net score and can push it below zero, so more correct
				// answers are then needed before the reward.
				correctCount--;

			}
		}

		if (correctCount > 5) {
			srQ1.enabled = false;
			srQ2.enabled = false;
			srQ3.enabled = false;
			srA1.enabled = false;
			srA2.enabled = false;
			srA3.enabled = false;
			setGreatSprite ();
			matchGreatAni.SetActive (true);
			Animator anim = matchGreatAni.gameObject.GetComponentInChildren<Animator> ();
			anim.Play (0);
			// The score resets here, but the slots stay hidden until refreshValues runs again, for
			// example through Click_Event(0).
			correctCount = 0;
		}
	}

	void playAncAudio ()
	{
		// The integer Random.Range excludes its upper bound, so this yields 1 to 9 and Aud10 never
		// plays as praise.
		switch (Random.Range (1, 10)) {
		case 1:
			GetComponent<AudioSource> ().PlayOneShot (Aud1, 35f);
			break;
		case 2:
			GetComponent<AudioSource> ().PlayOneShot (Aud2, 35f);
			break;
		case 3:
			GetComponent<AudioSource> ().PlayOneShot (Aud3, 35f);
			break;
		case 4:
			GetComponent<AudioSource> ().PlayOneShot (Aud4, 35f);
			break;
		case 5:
			GetComponent<AudioSource> ().PlayOneShot (Aud5, 35f);
			break;
		case 6:
			GetComponent<AudioSource> ().PlayOneShot (Aud6, 35f);
			break;
		case 7:
			GetComponent<AudioSource> ().PlayOneShot (Aud7, 35f);
			break;
		case 8:
			GetComponent<AudioSource> ().PlayOneShot (Aud8, 35f);
			break;
		case 9:
			GetComponent<AudioSource> ().PlayOneShot (Aud9, 35f);
			break;
		}
	}

	void setGreatSprite ()
	{
		Image greatImg = matchGreatAni.gameObject.GetComponent<Image> ();

		// Cycles through good, very good, great and excellent, one step per reward screen, then
		// wraps back to good.
		switch (greatCount) {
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
		default:
			break;
		}
	}

	IEnumerator WaitAndCallback (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
	}

	void refreshValues ()
	{
		matchGreatAni.SetActive (false);
		// fstQ is between 1 and 17, so fstQ + 2 is at most 19 and stays inside the 20 sprites. For
		// example, fstQ 7 shows 7 and 9 and expects 8.
		int     fstQ     = Random.Range (1, 18);
		Image   fstQSp   = srAniQ1.GetComponent<Image> ();
		fstQSp.enabled = true;
		fstQSp.sprite = getSpriteQ (fstQ);

		Animator fstQSpAni = srAniQ1.gameObject.GetComponentInChildren<Animator> ();
		fstQSpAni.Play (0);
		// The middle question slot is enabled and animated again but keeps its current sprite.
		srQ2.enabled = true;
		Animator sndQSpAni = srAniQ2.gameObject.GetComponentInChildren<Animator> ();
		sndQSpAni.Play (0);
		Image   trdQSp   = srAniQ3.GetComponent<Image> ();
		trdQSp.enabled = true;
		trdQSp.sprite = getSpriteQ (fstQ + 2);

		Animator trdQSpAni = srAniQ3.gameObject.GetComponentInChildren<Animator> ();
		trdQSpAni.Play (0);

		int rfst = 0, rsnd = 0, rtrd = 0;

		// fstQ + 1 is the correct answer. setSecondRnd returns it together with one distractor
		// from 1 to 9 and one from 11 to 20, in slot order.
		setSecondRnd (fstQ + 1, out rfst, out rsnd, out rtrd);

		Image imgA1 = srAniA1.GetComponent<Image> ();
		imgA1.enabled = true;
		imgA1.sprite = getSprite (rfst);

		Image imgA2 = srAniA2.GetComponent<Image> ();
		imgA2.enabled = true;
		imgA2.sprite = getSprite (rsnd);

		Image imgA3 = srAniA3.GetComponent<Image> ();
		imgA3.enabled = true;
		imgA3.sprite = getSprite (rtrd);

		Animator animA1 = srAniA1.gameObject.GetComponentInChildren<Animator> ();
		animA1.Play (0);
		Animator animA2 = srAniA2.gameObject.GetComponentInChildren<Animator> ();
		animA2.Play (0);
		Animator animA3 = srAniA3.gameObject.GetComponentInChildren<Animator> ();
		animA3.Play (0);
	}

	void setSecondRnd (int fst, out int rfst, out int rsnd, out int rtrd)
	{
		// These assignments give the out parameters definite values, as C# requires.
		// sendSecondLevel only ever holds 0 to 5, so one of the branches below always overwrites
		// them.
		rfst = fst;
		rsnd = getRandNo (fst, 1);
		rtrd = getRandNo (fst, 2);
		if (sendSecondLevel == 0) {
			rfst = fst;
			rsnd = getRandNo (fst, 1);
			rtrd = getRandNo (fst, 2);
			// Each branch draws the arrangement for the next round. sendSecondLevel starts at 0,
			// so the first round always puts the correct answer in the first slot.
			sendSecondLevel = Random.Range (0, 6);
		} else if (sendSecondLevel == 1) {
			rfst = getRandNo (fst, 2);
			rsnd = fst;
			rtrd = getRandNo (fst, 1);
			sendSecondLevel = Random.Range (0, 6);
		} else if (sendSecondLevel == 2) {
			rfst = getRandNo (fst, 1);
			rsnd = getRandNo (fst, 2);
			rtrd = fst;
			sendSecondLevel = Random.Range (0, 6);
		} else if (sendSecondLevel == 3) {
			rfst = getRandNo (fst, 1);
			rsnd = fst;
			rtrd = getRandNo (fst, 2);
			sendSecondLevel = Random.Range (0, 6);
		} else if (sendSecondLevel == 4) {
			rfst = getRandNo (fst, 2);
			rsnd = getRandNo (fst, 1);
			rtrd = fst;
			sendSecondLevel = Random.Range (0, 6);
		} else if (sendSecondLevel == 5) {
			rfst = fst;
			rsnd = getRandNo (fst, 2);
			rtrd = getRandNo (fst, 1);
			sendSecondLevel = Random.Range (0, 6);
		}
	}

	/// <summary>
	/// genNo 1 draws from 1 to 9 and any other value draws from 11 to 20, because the upper bound
	/// is exclusive. The value 10 is never a distractor, and the two distractors of a round can
	/// never be equal.
	/// </summary>
	int getRandNo (int fstNo, int genNo)
	{
		int purc = PlayerPrefs.GetInt ("Purchsed123", 0);

		int RetNo = 1;
		// This draws again while the result equals the correct answer. For example, fstNo 8 with
		// genNo 1 rejects 8, and every range keeps other values, so the loop always ends.
		do {
			if (genNo == 1) {
				RetNo = Random.Range (1, 10);
			} else {
				RetNo = Random.Range (11, 21);
			}
		} while (RetNo == fstNo);

		return RetNo;
	}

	/// <summary>
	/// Numbers outside 1 to 20 fall through the switch and return spriteQ1.
	/// </summary>
	Sprite getSprite (int spriteNo)
	{
		Sprite retSprite = spriteQ1;

		switch (spriteNo) {
		case 1:
			retSprite = spriteQ1;
			break;
		case 2:
			retSprite = spriteQ2;
			break;
		case 3:
			retSprite = spriteQ3;
			break;
		case 4:
			retSprite = spriteQ4;
			break;
		case 5:
			retSprite = spriteQ5;
			break;
		case 6:
			retSprite = spriteQ6;
			break;
		case 7:
			retSprite = spriteQ7;
			break;
		case 8:
			retSprite = spriteQ8;
			break;
		case 9:
			retSprite = spriteQ9;
			break;
		case 10:
			retSprite = spriteQ10;
			break;
		case 11:
			retSprite = spriteQ11;
			break;
		case 12:
			retSprite = spriteQ12;
			break;
		case 13:
			retSprite = spriteQ13;
			break;
		case 14:
			retSprite = spriteQ14;
			break;
		case 15:
			retSprite = spriteQ15;
			break;
		case 16:
			retSprite = spriteQ16;
			break;
		case 17:
			retSprite = spriteQ17;
			break;
		case 18:
			retSprite = spriteQ18;
			break;
		case 19:
			retSprite = spriteQ19;
			break;
		case 20:
			retSprite = spriteQ20;
			break;
		}
		return retSprite;
	}

	Sprite getSpriteQ (int spriteNo)
	{
		Sprite retSprite = spriteQ1;

		switch (spriteNo) {
		case 1:
			retSprite = spriteQ1;
			break;
		case 2:
			retSprite = spriteQ2;
			break;
		case 3:
			retSprite = spriteQ3;
			break;
		case 4:
			retSprite = spriteQ4;
			break;
		case 5:
			retSprite = spriteQ5;
			break;
		case 6:
			retSprite = spriteQ6;
			break;
		case 7:
			retSprite = spriteQ7;
			break;
		case 8:
			retSprite = spriteQ8;
			break;
		case 9:
			retSprite = spriteQ9;
			break;
		case 10:
			retSprite = spriteQ10;
			break;
		case 11:
			retSprite = spriteQ11;
			break;
		case 12:
			retSprite = spriteQ12;
			break;
		case 13:
			retSprite = spriteQ13;
			break;
		case 14:
			retSprite = spriteQ14;
			break;
		case 15:
			retSprite = spriteQ15;
			break;
		case 16:
			retSprite = spriteQ16;
			break;
		case 17:
			retSprite = spriteQ17;
			break;
		case 18:
			retSprite = spriteQ18;
			break;
		case 19:
			retSprite = spriteQ19;
			break;
		case 20:
			retSprite = spriteQ20;
			break;
		}
		return retSprite;
	}

	/// <summary>
	/// Finds the spoken-number clip by comparing sprite names, so two number sprites with the same
	/// name would always play the first matching clip.
	/// </summary>
	void PlayAudio (Sprite caseSprite)
	{
		if (caseSprite.name == spriteQ1.name) {
			GetComponent<AudioSource> ().PlayOneShot (one, 35f);
		} else if (caseSprite.name == spriteQ2.name) {
			GetComponent<AudioSource> ().PlayOneShot (two, 35f);
		} else if (caseSprite.name == spriteQ3.name) {
			GetComponent<AudioSource> ().PlayOneShot (three, 35f);
		} else if (caseSprite.name == spriteQ4.name) {
			GetComponent<AudioSource> ().PlayOneShot (four, 35f);
		} else if (caseSprite.name == spriteQ5.name) {
			GetComponent<AudioSource> ().PlayOneShot (five, 35f);
		} else if (caseSprite.name == spriteQ6.name) {
			GetComponent<AudioSource> ().PlayOneShot (six, 35f);
		} else if (caseSprite.name == spriteQ7.name) {
			GetComponent<AudioSource> ().PlayOneShot (seven, 35f);
		} else if (caseSprite.name == spriteQ8.name) {
			GetComponent<AudioSource> ().PlayOneShot (eight, 35f);
		} else if (caseSprite.name == spriteQ9.name) {
			GetComponent<AudioSource> ().PlayOneShot (nine, 35f);
		} else if (caseSprite.name == spriteQ10.name) {
			GetComponent<AudioSource> ().PlayOneShot (ten, 35f);
		} else if (caseSprite.name == spriteQ11.name) {
			GetComponent<AudioSource> ().PlayOneShot (ele, 35f);
		} else if (caseSprite.name == spriteQ12.name) {
			GetComponent<AudioSource> ().PlayOneShot (twel, 35f);
		} else if (caseSprite.name == spriteQ13.name) {
			GetComponent<AudioSource> ().PlayOneShot (thirtin, 35f);
		} else if (caseSprite.name == spriteQ14.name) {
			GetComponent<AudioSource> ().PlayOneShot (fourtin, 35f);
		} else if (caseSprite.name == spriteQ15.name) {
			GetComponent<AudioSource> ().PlayOneShot (fiftin, 35f);
		} else if (caseSprite.name == spriteQ16.name) {
			GetComponent<AudioSource> ().PlayOneShot (sixtin, 35f);
		} else if (caseSprite.name == spriteQ17.name) {
			GetComponent<AudioSource> ().PlayOneShot (seventin, 35f);
		} else if (caseSprite.name == spriteQ18.name) {
			GetComponent<AudioSource> ().PlayOneShot (eighttin, 35f);
		} else if (caseSprite.name == spriteQ19.name) {
			GetComponent<AudioSource> ().PlayOneShot (ninetin, 35f);
		} else if (caseSprite.name == spriteQ20.name) {
			GetComponent<AudioSource> ().PlayOneShot (twenty, 35f);
		}
	}

	/// <summary>
	/// Index 0 shows an ad and deals a new round, 1 shows an ad and loads the Home scene, 2 to 4
	/// submit answer slots one to three, and 5 speaks the first question number.
	/// </summary>
	public void Click_Event (int index)
	{
		switch (index) {
		case 0:
			AdmobAds.showAds ();
			refreshValues ();
			break;
		case 1:
			AdmobAds.showAds ();
			SceneManager.LoadScene ("Home");
			break;
		case 2:
			// Disabled slots are ignored, so an answer that was already scored, or slots hidden by
			// the reward screen, cannot be submitted again.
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
			PlayAudio (srQ1.sprite);
			break;
		default:
			break;
		}
	}
}
