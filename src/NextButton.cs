/*
 * Drives a twenty-step number viewer. A counter picks the question image shown on Q1, while a
 * separate sprite cycle on a front and a back Image plays the clip that matches the new sprite. UI
 * buttons call Click_Event or Click_Event_Num_Only with an index: forward steps use the front
 * object, backward steps use the back object, and only one of the two stays active after a click.
 * ChangeTheDamnSprite must run before PlayAudio, because PlayAudio picks its clip by comparing the
 * freshly set sprite against sprite1 to sprite20. Start caches both Image components, so the click
 * handlers depend on it having run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NextButton : MonoBehaviour 
{
	/// <summary>
	/// Indexed by currentNumber, so it needs at least twenty entries (indices 0 to 19) for the
	/// wrap-around in Click_Event to stay in range.
	/// </summary>
	public Sprite[] Question_Img;
	public GameObject Q1;

	/// <summary>
	/// Front object used for forward steps; its Image is cached in spriteRenderer, and an Animator
	/// is expected on it or on a child.
	/// </summary>
	public GameObject nAnimator;
	/// <summary>
	/// Back object used for backward steps; Start hides it so the front object is what appears
	/// first.
	/// </summary>
	public GameObject nAnimatorBack;

	/// <summary>
	/// The twenty sprites form an ordered cycle, and a sprite's position in it also selects the
	/// clip at the same position in PlayAudio, so sprite7 plays seven.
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
	/// Cached in Start. ChangeTheDamnSprite always gives both renderers the same sprite, so either
	/// one can be read to learn the current step.
	/// </summary>
	private Image spriteRenderer;
	private Image spriteRendererBack;

	/// <summary>
	/// Position in Question_Img, kept in 0..19. It moves by one per Click_Event step just like the
	/// sprite cycle, but the two are tracked separately, so they stay aligned only if they start
	/// aligned (currentNumber 0 with sprite1).
	/// </summary>
	public int currentNumber;

	// Use this for initialization
	RuntimePlatform platform = Application.platform; // to refer "other" platform
	/// <summary>
	/// Sets up the display; the Image lookups must come before the PlayAudio call at the end, which
	/// reads spriteRenderer.
	/// </summary>
	void Start () {
		
		// Player clicks play from the start screen
		if(SceneManager.sceneCount != 1){
			// Shows the question image for the starting currentNumber; this only touches Q1, so it
			// can run before the Image components are cached.
			nextnumber(currentNumber);
		}

		// Change this line if the sprite name does not match what you want
		spriteRenderer = nAnimator.GetComponent<Image>();
		// if there is no sprite associated with the spriterenderer, assign the first to be shown
		if (spriteRenderer.sprite == null)
		{
			// Falling back to sprite1 keeps the renderer on a known step of the cycle; a sprite
			// outside the twenty would make every later step and clip lookup match nothing.
			spriteRenderer.sprite = sprite1;
		}

		spriteRendererBack = nAnimatorBack.GetComponent<Image>();
		// if there is no sprite associated with the spriterenderer, assign the first to be shown
		if (spriteRendererBack.sprite == null)
		{
			spriteRendererBack.sprite = sprite1;
		}

		// Hidden only after its Image is cached, since the first step shown is on the front
		// object.
		nAnimatorBack.SetActive(false);
		// Plays the clip for the front sprite, for example one when the fallback to sprite1
		// applied.
		PlayAudio(false);

	}


	
	// Update is called once per frame
	void Update () 
	{
	}

	private void callAnimation(bool back){
		nAnimatorBack.SetActive(true);
		nAnimator.SetActive (false);
		ChangeTheDamnSprite (back);
		Animator anim = nAnimatorBack.GetComponentInChildren<Animator> ();
		anim.Play(0);
			
		PlayAudio(back);
	}


	private string checkTouch(Vector3 pos){
		// Convert mousepoint to world point
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touchPos = new Vector2(wp.x, wp.y);

		Collider2D hit = Physics2D.OverlapPoint (touchPos);

		// Check what object the player clicked on 
		if (hit) {
			return hit.transform.gameObject.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Advances (back false) or rewinds (back true) the shared sprite by one position, reading the
	/// current sprite from the front or back renderer and writing the result to both. With check at
	/// 11, every one of the twenty sprites has a branch: forward goes from sprite10 to sprite11 and
	/// wraps from sprite20 to sprite1, and backward wraps from sprite1 to sprite20. A sprite that
	/// matches no branch is left unchanged.
	/// </summary>
	private void ChangeTheDamnSprite(bool back){
		int check = PlayerPrefs.GetInt ("Purchsed123",0);
		check = 11;
		Sprite Check_Sprite = null;
		if (!back) {
			Check_Sprite = spriteRenderer.sprite;
		} else {
			Check_Sprite = spriteRendererBack.sprite;
		}

		if (!back) {
			if (Check_Sprite == sprite1) {
				spriteRenderer.sprite = sprite2;
				spriteRendererBack.sprite = sprite2;
			} else if (Check_Sprite == sprite2) {
				spriteRenderer.sprite = sprite3;
				spriteRendererBack.sprite = sprite3;
			} else if (Check_Sprite == sprite3) {
				spriteRenderer.sprite = sprite4;
				spriteRendererBack.sprite = sprite4;
			} else if (Check_Sprite == sprite4) {
				spriteRenderer.sprite = sprite5;
				spriteRendererBack.sprite = sprite5;
			} else if (Check_Sprite == sprite5) {
				spriteRenderer.sprite = sprite6;
				spriteRendererBack.sprite = sprite6;
			} else if (Check_Sprite == sprite6) {
				spriteRenderer.sprite = sprite7;
				spriteRendererBack.sprite = sprite7;
			} else if (Check_Sprite == sprite7) {
				spriteRenderer.sprite = sprite8;
				spriteRendererBack.sprite = sprite8;
			} else if (Check_Sprite == sprite8) {
				spriteRenderer.sprite = sprite9;
				spriteRendererBack.sprite = sprite9;
			} else if (Check_Sprite == sprite9) {
				spriteRenderer.sprite = sprite10;
				spriteRendererBack.sprite = sprite10;
			} else if (Check_Sprite == sprite10 && check != 11) {
				spriteRenderer.sprite = sprite1;
				spriteRendererBack.sprite = sprite1;
			} else if (Check_Sprite == sprite10 && check == 11) {
				spriteRenderer.sprite = sprite11;
				spriteRendererBack.sprite = sprite11;
			}else if (Check_Sprite == sprite11 && check == 11) {
				spriteRenderer.sprite = sprite12;
				spriteRendererBack.sprite = sprite12;
			}else if (Check_Sprite == sprite12 && check == 11) {
				spriteRenderer.sprite = sprite13;
				spriteRendererBack.sprite = sprite13;
			}else if (Check_Sprite == sprite13 && check == 11) {
				spriteRenderer.sprite = sprite14;
				spriteRendererBack.sprite = sprite14;
			}else if (Check_Sprite == sprite14 && check == 11) {
				spriteRenderer.sprite = sprite15;
				spriteRendererBack.sprite = sprite15;
			}else if (Check_Sprite == sprite15 && check == 11) {
				spriteRenderer.sprite = sprite16;
				spriteRendererBack.sprite = sprite16;
			}else if (Check_Sprite == sprite16 && check == 11) {
				spriteRenderer.sprite = sprite17;
				spriteRendererBack.sprite = sprite17;
			}else if (Check_Sprite == sprite17 && check == 11) {
				spriteRenderer.sprite = sprite18;
				spriteRendererBack.sprite = sprite18;
			}else if (Check_Sprite == sprite18 && check == 11) {
				spriteRenderer.sprite = sprite19;
				spriteRendererBack.sprite = sprite19;
			}else if (Check_Sprite == sprite19 && check == 11) {
				spriteRenderer.sprite = sprite20;
				spriteRendererBack.sprite = sprite20;
			}else if (Check_Sprite == sprite20 && check == 11) {
				spriteRenderer.sprite = sprite1;
				spriteRendererBack.sprite = sprite1;
			}
		} else {
			
			if (Check_Sprite == sprite1 && check != 11) {
				spriteRenderer.sprite = sprite10;
				spriteRendererBack.sprite = sprite10;
			} else if (Check_Sprite == sprite1 && check == 11) {
				spriteRenderer.sprite = sprite20;
				spriteRendererBack.sprite = sprite20;
			} else if (Check_Sprite == sprite2) {
				spriteRenderer.sprite = sprite1;
				spriteRendererBack.sprite = sprite1;
			} else if (Check_Sprite == sprite3) {
				spriteRenderer.sprite = sprite2;
				spriteRendererBack.sprite = sprite2;
			} else if (Check_Sprite == sprite4) {
				spriteRenderer.sprite = sprite3;
				spriteRendererBack.sprite = sprite3;
			} else if (Check_Sprite == sprite5) {
				spriteRenderer.sprite = sprite4;
				spriteRendererBack.sprite = sprite4;
			} else if (Check_Sprite == sprite6) {
				spriteRenderer.sprite = sprite5;
				spriteRendererBack.sprite = sprite5;
			} else if (Check_Sprite == sprite7) {
				spriteRenderer.sprite = sprite6;
				spriteRendererBack.sprite = sprite6;
			} else if (Check_Sprite == sprite8) {
				spriteRenderer.sprite = sprite7;
				spriteRendererBack.sprite = sprite7;
			} else if (Check_Sprite == sprite9) {
				spriteRenderer.sprite = sprite8;
				spriteRendererBack.sprite = sprite8;
			} else if (Check_Sprite == sprite10) {
				spriteRenderer.sprite = sprite9;
				spriteRendererBack.sprite = sprite9;
			} else if (Check_Sprite == sprite11 && check == 11) {
				spriteRenderer.sprite = sprite10;
				spriteRendererBack.sprite = sprite10;
			}else if (Check_Sprite == sprite12 && check == 11) {
				spriteRenderer.sprite = sprite11;
				spriteRendererBack.sprite = sprite11;
			}else if (Check_Sprite == sprite13 && check == 11) {
				spriteRenderer.sprite = sprite12;
				spriteRendererBack.sprite = sprite12;
			}else if (Check_Sprite == sprite14 && check == 11) {
				spriteRenderer.sprite = sprite13;
				spriteRendererBack.sprite = sprite13;
			}else if (Check_Sprite == sprite15 && check == 11) {
				spriteRenderer.sprite = sprite14;
				spriteRendererBack.sprite = sprite14;
			}else if (Check_Sprite == sprite16 && check == 11) {
				spriteRenderer.sprite = sprite15;
				spriteRendererBack.sprite = sprite15;
			}else if (Check_Sprite == sprite17 && check == 11) {
				spriteRenderer.sprite = sprite16;
				spriteRendererBack.sprite = sprite16;
			}else if (Check_Sprite == sprite18 && check == 11) {
				spriteRenderer.sprite = sprite17;
				spriteRendererBack.sprite = sprite17;
			}else if (Check_Sprite == sprite19 && check == 11) {
				spriteRenderer.sprite = sprite18;
				spriteRendererBack.sprite = sprite18;
			}else if (Check_Sprite == sprite20 && check == 11) {
				spriteRenderer.sprite = sprite19;
				spriteRendererBack.sprite = sprite19;
			}
		
		}
	}

	/// <summary>
	/// Picks the clip whose position matches the current sprite, reading the back renderer when
	/// back is true. The chain stops at the first match, and a sprite outside the twenty plays
	/// nothing. All clips use the same volume scale. An AudioSource must be on this same
	/// GameObject, because GetComponent would otherwise return null and PlayOneShot would throw.
	/// </summary>
	private void PlayAudio(bool back){
		Sprite Check_Sprite = null;
		if (!back) {
			Check_Sprite = spriteRenderer.sprite;
		} else {
			Check_Sprite = spriteRendererBack.sprite;
		}
		if (Check_Sprite == sprite1) {
			GetComponent<AudioSource> (). PlayOneShot (one,35f);
		} else if (Check_Sprite == sprite2) {
			GetComponent<AudioSource> (). PlayOneShot (two,35f);
		} else if (Check_Sprite == sprite3) {
			GetComponent<AudioSource> (). PlayOneShot (three,35f);
		} else if (Check_Sprite == sprite4) {
			GetComponent<AudioSource> (). PlayOneShot (four,35f);
		} else if (Check_Sprite == sprite5) {
			GetComponent<AudioSource> (). PlayOneShot (five,35f);
		} else if (Check_Sprite == sprite6) {
			GetComponent<AudioSource> (). PlayOneShot (six,35f);
		} else if (Check_Sprite == sprite7) {
			GetComponent<AudioSource> (). PlayOneShot (seven,35f);
		} else if (Check_Sprite == sprite8) {
			GetComponent<AudioSource> (). PlayOneShot (eight,35f);
		} else if (Check_Sprite == sprite9) {
			GetComponent<AudioSource> (). PlayOneShot (nine,35f);
		} else if (Check_Sprite == sprite10) {
			GetComponent<AudioSource> (). PlayOneShot (ten,35f);
		} else if (Check_Sprite == sprite11) {
			GetComponent<AudioSource> (). PlayOneShot (ele,35f);
		} else if (Check_Sprite == sprite12) {
			GetComponent<AudioSource> (). PlayOneShot (twel,35f);
		} else if (Check_Sprite == sprite13) {
			GetComponent<AudioSource> (). PlayOneShot (thirtin,35f);
		} else if (Check_Sprite == sprite14) {
			GetComponent<AudioSource> (). PlayOneShot (fourtin,35f);
		} else if (Check_Sprite == sprite15) {
			GetComponent<AudioSource> (). PlayOneShot (fiftin,35f);
		} else if (Check_Sprite == sprite16) {
			GetComponent<AudioSource> (). PlayOneShot (sixtin,35f);
		} else if (Check_Sprite == sprite17) {
			GetComponent<AudioSource> (). PlayOneShot (seventin,35f);
		} else if (Check_Sprite == sprite18) {
			GetComponent<AudioSource> (). PlayOneShot (eighttin,35f);
		} else if (Check_Sprite == sprite19) {
			GetComponent<AudioSource> (). PlayOneShot (ninetin,35f);
		} else if (Check_Sprite == sprite20) {
			GetComponent<AudioSource> (). PlayOneShot (twenty,35f);
		}
		}

	// change displayed number image
	public void nextnumber(int value){
		Q1.SetActive (false);
		// value must lie within Question_Img's bounds; an index outside them throws
		// IndexOutOfRangeException after Q1 was switched off, leaving it hidden.
		Q1.GetComponent<Image> ().sprite = Question_Img [value];
		Q1.SetActive (true);
	}


	/// <summary>
	/// Button handler: 0 steps forward, 1 steps back, 2 returns to the Home scene, and 3 replays
	/// the current front clip; any other index does nothing.
	/// </summary>
	public void Click_Event(int index){
		switch (index) {
		case 0:
			// Wraps past the end: 19 becomes 20 and is reset to 0.
			currentNumber++;
			if (currentNumber > 19) {
				currentNumber = 0;
			}
			nextnumber (currentNumber);
			// AdmobAds.showAds is called on forward steps and before leaving for Home, not on
			// backward steps.
			AdmobAds.showAds ();

			// The front object is activated before GetComponentInChildren, since that lookup skips
			// inactive objects by default and would find nothing on a hidden one.
			nAnimator.SetActive(true);
			nAnimatorBack.SetActive (false);
			// The sprite changes before PlayAudio so the clip matches the new step.
			ChangeTheDamnSprite (false);
			Animator anim = nAnimator.GetComponentInChildren<Animator> ();
			anim.Play(0);

			PlayAudio (false);

			break;
		case 1:
			// Wraps past the start: 0 becomes -1 and is reset to 19.
			currentNumber--;
			if (currentNumber < 0) {
				currentNumber = 19;
			}
			nextnumber (currentNumber);

			// Activated first for the same reason as the front object, so the Animator lookup
			// below can find it.
			nAnimatorBack.SetActive(true);
			nAnimator.SetActive (false);
			// Reads from the back renderer, which holds the same sprite as the front one, and
			// rewinds it by one.
			ChangeTheDamnSprite (true);
			Animator anim2 = nAnimatorBack.GetComponentInChildren<Animator> ();
			anim2.Play(0);
			PlayAudio (true);
			break;
		case 2:
			AdmobAds.showAds ();
			Application.LoadLevel ("Home");
			break;
		case 3:
			// Replays the clip for the front renderer's sprite without changing the step.
			PlayAudio (false);
			break;
		default:
			break;
		}

	}

	/// <summary>
	/// Performs the same actions as Click_Event but never touches currentNumber or Q1, so only the
	/// sprite cycle and its clips move; as in Click_Event, backward steps make no ad call.
	/// </summary>
	public void Click_Event_Num_Only(int index){
		switch (index) {
		case 0:
			AdmobAds.showAds ();

			nAnimator.SetActive(true);
			nAnimatorBack.SetActive (false);
			ChangeTheDamnSprite (false);
			Animator anim = nAnimator.GetComponentInChildren<Animator> ();
			anim.Play(0);

			PlayAudio (false);

			break;
		case 1:
			nAnimatorBack.SetActive(true);
			nAnimator.SetActive (false);
			ChangeTheDamnSprite (true);
			Animator anim2 = nAnimatorBack.GetComponentInChildren<Animator> ();
			anim2.Play(0);
			PlayAudio (true);
			break;
		case 2:
			AdmobAds.showAds ();
			SceneManager.LoadScene ("Home");
			break;
		case 3:
			PlayAudio (false);
			break;
		default:
			break;
		}
	}
}

/// <summary>
/// Declares only empty Start and Update methods, so attaching it adds no behaviour.
/// </summary>
public class NumbersOnly_Next: MonoBehaviour 
{	

	// Use this for initialization
	void Start () {}


	// Update is called once per frame
	void Update (){}
}
