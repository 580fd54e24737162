/*
 * Drives a counting screen where each forward or back click steps a pair of UI Images through a
 * fixed ring of twenty sprites, plays the spoken clip that matches the new sprite, and shows or
 * hides entries of the Candy array to display the running count held in currentNumber. Click_Event
 * is the entry point from UI buttons. It calls ChangeTheDamnSprite, which finds the current sprite
 * by comparing it against each field in turn, moves one step, shows one of four animated objects
 * and restarts its animation, then calls PlayAudio. changeCandyCount and changeCountBack keep the
 * Candy objects in step, wrapping between 0 and 19. Start must run before any click, because it
 * caches the Image and SpriteRenderer components those methods read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Class Count is used Class to count the items.
/// </summary>
public class Count : MonoBehaviour {
    /// <summary>
    /// The four objects below are shown one at a time by the *Call methods, so each needs an
    /// Animator on itself or a child. Start also expects an Image on the first two objects and a
    /// SpriteRenderer on the last two.
    /// </summary>
    public GameObject nAnimator;
    public GameObject nAnimatorBack;
    public GameObject nAnimatorCount;
    public GameObject nAnimatorBackCount;

    /// <summary>
    /// Indexed directly by counts 0 to 19, so it needs at least twenty entries.
    /// </summary>
    public GameObject[] Candy;

    /// <summary>
    /// The twenty sprites form a ring: forward steps go sprite1 to sprite2 and onward, and sprite20
    /// wraps to sprite1. They are compared with ==, so if two fields hold the same asset the first
    /// matching branch wins.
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
    /// A-variants are written only to the two SpriteRenderers, and only on back steps, always
    /// matching the step's target; stepping back to sprite7 sets sprite7A.
    /// </summary>
    public Sprite sprite1A;
    public Sprite sprite2A;
    public Sprite sprite3A;
    public Sprite sprite4A;
    public Sprite sprite5A;
    public Sprite sprite6A;
    public Sprite sprite7A;
    public Sprite sprite8A;
    public Sprite sprite9A;
    public Sprite sprite10A;
    public Sprite sprite11A;
    public Sprite sprite12A;
    public Sprite sprite13A;
    public Sprite sprite14A;
    public Sprite sprite15A;
    public Sprite sprite16A;
    public Sprite sprite17A;
    public Sprite sprite18A;
    public Sprite sprite19A;
    public Sprite sprite20A;


    /// <summary>
    /// Clips pair with sprites by position: PlayAudio plays one for sprite1 or sprite1A, and so on
    /// up to twenty for sprite20 or sprite20A.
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
    /// Every step in ChangeTheDamnSprite sets Q1 and Q2 to the same sprite, so either one gives the
    /// current position in the ring.
    /// </summary>
    private Image Q1;
    private Image Q2;

    /// <summary>
    /// Renderers on the two count objects; Start hides both objects, and only back steps change
    /// these sprites.
    /// </summary>
    private SpriteRenderer A1;
    private SpriteRenderer A2;

    private RuntimePlatform platform = Application.platform;

    /// <summary>
    /// Running count that indexes Candy, kept within 0..19 by the wraps in changeCandyCount and
    /// changeCountBack. Starting at 0 with the Images on sprite1, it stays one less than the shown
    /// sprite's number, e.g. sprite5 with currentNumber 4.
    /// </summary>
    public int currentNumber = 0;

    // Use this for initialization
    void Start () {
        // Can run before the components are cached because changeCandyCount touches only Candy;
        // with the default of 0 it activates Candy[0].
        changeCandyCount(currentNumber);

        Q1 = nAnimator.GetComponent<Image>();

        // Falls back to sprite1 only when the scene left the Image empty; an assigned sprite is
        // kept as the starting position.
        if(Q1.sprite == null){
            Q1.sprite = sprite1;
        }


        Q2 = nAnimatorBack.GetComponent<Image>();

        if(Q2.sprite == null){
            Q2.sprite = sprite1;
        }


        // Only nAnimator stays visible at start; the back and count objects stay hidden until a
        // step shows one.
        nAnimatorBack.SetActive(false);

        A1 = nAnimatorCount.GetComponent<SpriteRenderer>();

        if(A1.sprite == null){
            A1.sprite = sprite1;
        }

        nAnimatorCount.SetActive(false);

        A2 = nAnimatorBackCount.GetComponent<SpriteRenderer>();

        if(A2.sprite == null){
            A2.sprite = sprite1;
        }
        nAnimatorBackCount.SetActive(false);

        // Plays the clip for the starting sprite read from Q1, e.g. one for sprite1, so this call
        // must stay after Q1 is assigned.
        PlayAudio(false);
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    /// <summary>
    /// nexts the animator call.
    /// </summary>
    void nextAnimatorCall(){
        // Shows only the forward object, then restarts its animation. Activation must come before
        // the lookup, because GetComponentInChildren without includeInactive returns only
        // components on active objects.
        nAnimator.SetActive(true);
        nAnimatorBack.SetActive(false);
        nAnimatorCount.SetActive(false);
        nAnimatorBackCount.SetActive(false);

        Animator otherAnimator = nAnimator.GetComponentInChildren(typeof(Animator)) as Animator;
        otherAnimator.Play(0);
    }

    /// <summary>
    /// Backs the animator call.
    /// </summary>
    void backAnimatorCall(){
        // Same pattern for the back object; every back step in ChangeTheDamnSprite ends here.
        nAnimator.SetActive(false);
        nAnimatorBack.SetActive(true);

        nAnimatorCount.SetActive(false);
        nAnimatorBackCount.SetActive(false);

        Animator otherAnimator = nAnimatorBack.GetComponentInChildren(typeof(Animator)) as Animator;
        otherAnimator.Play(0);
    }

    /// <summary>
    /// nexts the animator count call.
    /// </summary>
    void nextAnimatorCountCall(){
        // Same pattern, showing only the forward count object.
        nAnimator.SetActive(false);
        nAnimatorBack.SetActive(false);
        nAnimatorCount.SetActive(true);
        nAnimatorBackCount.SetActive(false);

        Animator otherAnimator = nAnimatorCount.GetComponentInChildren(typeof(Animator)) as Animator;
        otherAnimator.Play(0);
    }

    /// <summary>
    /// Backs the animator count call.
    /// </summary>
    void backAnimatorCountCall(){
        // Same pattern, showing only the back count object.
        nAnimator.SetActive(false);
        nAnimatorBack.SetActive(false);

        nAnimatorCount.SetActive(false);
        nAnimatorBackCount.SetActive(true);

        Animator otherAnimator = nAnimatorBackCount.GetComponentInChildren(typeof(Animator)) as Animator;
        otherAnimator.Play(0);
    }

    /// <summary>
    /// Calls the animation.
    /// </summary>
    /// <param name="back">If set to <c>true</c> back.</param>
    void callAnimation(bool back){

        nAnimatorBack.SetActive(true);
        nAnimator.SetActive(false);

        // ChangeTheDamnSprite picks the step direction from back and switches visibility itself
        // through nextAnimatorCall or backAnimatorCall.
        ChangeTheDamnSprite(back);

        Animator otherAnimator = nAnimatorBack.GetComponentInChildren(typeof(Animator)) as Animator;
        otherAnimator.Play(0);

        PlayAudio(back);
    }


    /// <summary>
    /// Checks the touch.
    /// </summary>
    /// <returns>The touch.</returns>
    /// <param name="pos">Position.</param>
    string checkTouch(Vector3 pos) {
        // Converts the screen position to world space through the camera tagged MainCamera and
        // drops z, so Physics2D.OverlapPoint tests the 2D colliders under that point. Returns the
        // hit object's name, or an empty string when no collider is there.
        Vector3 wp = Camera.main.ScreenToWorldPoint (pos);
        Vector2 touchPos = new Vector2 (wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint (touchPos);
        if (hit) {
            return hit.transform.gameObject.name;
        }
        return String.Empty;
    }

    /// <summary>
    /// Changes the damn sprite.
    /// </summary>
    /// <param name="back">If set to <c>true</c> back.</param>
    void ChangeTheDamnSprite(bool back){

        int itemValue = PlayerPrefs.GetInt("Purchsed123",0);
        // This overwrites the stored value, so every itemValue == 11 check below passes and each
        // step depends only on the sprite comparisons.
        itemValue = 11;

        Sprite foundSprite = null;

        // Forward steps read from Q1 and back steps from Q2. The two are kept equal, so both give
        // the same position.
        if(!back){
            foundSprite = Q1.sprite;
        }else{
            foundSprite = Q2.sprite;
        }

        if(!back){
            // Forward chain: the first branch whose sprite equals foundSprite moves both Images
            // one step on and shows the forward object. If foundSprite matches none of the twenty
            // fields, nothing changes here, but PlayAudio still runs below.
            if(foundSprite == sprite1){
                Q1.sprite = sprite2;
                Q2.sprite = sprite2;
                nextAnimatorCall();
            }else if(foundSprite == sprite2){
                Q1.sprite = sprite3;
                Q2.sprite = sprite3;
                nextAnimatorCall();
            }else if(foundSprite == sprite3){
                Q1.sprite = sprite4;
                Q2.sprite = sprite4;
                nextAnimatorCall();
            }else if(foundSprite == sprite4){
                Q1.sprite = sprite5;
                Q2.sprite = sprite5;
                nextAnimatorCall();
            }else if(foundSprite == sprite5){
                Q1.sprite = sprite6;
                Q2.sprite = sprite6;
                nextAnimatorCall();
            }else if(foundSprite == sprite6){
                Q1.sprite = sprite7;
                Q2.sprite = sprite7;
                nextAnimatorCall();
            }else if(foundSprite == sprite7){
                Q1.sprite = sprite8;
                Q2.sprite = sprite8;
                nextAnimatorCall();
            }else if(foundSprite == sprite8){
                Q1.sprite = sprite9;
                Q2.sprite = sprite9;
                nextAnimatorCall();
            }else if(foundSprite == sprite9){
                Q1.sprite = sprite10;
                Q2.sprite = sprite10;
                nextAnimatorCall();
            }else if(foundSprite == sprite10 && itemValue == 11){
                Q1.sprite = sprite11;
                Q2.sprite = sprite11;

                nextAnimatorCall();
            }else if(foundSprite == sprite11 && itemValue == 11){
                Q1.sprite = sprite12;
                Q2.sprite = sprite12;
                nextAnimatorCall();
            }else if(foundSprite == sprite12 && itemValue == 11){
                Q1.sprite = sprite13;
                Q2.sprite = sprite13;
                nextAnimatorCall();
            }else if(foundSprite == sprite13 && itemValue == 11){
                Q1.sprite = sprite14;
                Q2.sprite = sprite14;
                nextAnimatorCall();
            }else if(foundSprite == sprite14 && itemValue == 11){
                Q1.sprite = sprite15;
                Q2.sprite = sprite15;
                nextAnimatorCall();
            }else if(foundSprite == sprite15 && itemValue == 11){
                Q1.sprite = sprite16;
                Q2.sprite = sprite16;
                nextAnimatorCall();
                
            }else if(foundSprite == sprite16 && itemValue == 11){
                Q1.sprite = sprite17;
                Q2.sprite = sprite17;
                nextAnimatorCall();
            }else if(foundSprite == sprite17 && itemValue == 11){
                Q1.sprite = sprite18;
                Q2.sprite = sprite18;
                nextAnimatorCall();
            }else if(foundSprite == sprite18 && itemValue == 11){
                Q1.sprite = sprite19;
                Q2.sprite = sprite19;
                nextAnimatorCall();
            }else if(foundSprite == sprite19 && itemValue == 11){
                Q1.sprite = sprite20;
                Q2.sprite = sprite20;
                nextAnimatorCall();
            }else if(foundSprite == sprite20 && itemValue == 11){
                // Wrap-around from sprite20 to sprite1, in step with changeCandyCount resetting
                // the count from 20 to 0 after this call.
                Q1.sprite = sprite1;
                Q2.sprite = sprite1;
                nextAnimatorCall();
            }
        }else{
            // The back chain mirrors the forward one and also sets both SpriteRenderers to the
            // target's A-variant; from sprite3 the Images go to sprite2 and the renderers to
            // sprite2A. Going back from sprite1 wraps to sprite20 and sprite20A. Each log label is
            // 21 minus the source sprite's number, e.g. "Back 19" when leaving sprite2.
            if(foundSprite == sprite1 && itemValue == 11){
                Debug.Log("Back 20");
                Q1.sprite = sprite20;
                Q2.sprite = sprite20;

                A1.sprite = sprite20A;
                A2.sprite = sprite20A;
                backAnimatorCall();

            }else if(foundSprite == sprite2){
                Debug.Log("Back 19");
                Q1.sprite = sprite1;
                Q2.sprite = sprite1;

                A1.sprite = sprite1A;
                A2.sprite = sprite1A;
                backAnimatorCall();

            }else if(foundSprite == sprite3){
                Debug.Log("Back 18");
                Q1.sprite = sprite2;
                Q2.sprite = sprite2;

                A1.sprite = sprite2A;
                A2.sprite = sprite2A;
                backAnimatorCall();

            }else if(foundSprite == sprite4){
                Debug.Log("Back 17");
                Q1.sprite = sprite3;
                Q2.sprite = sprite3;

                A1.sprite = sprite3A;
                A2.sprite = sprite3A;
                backAnimatorCall();

            }else if(foundSprite == sprite5){
                Debug.Log("Back 16");
                Q1.sprite = sprite4;
                Q2.sprite = sprite4;

                A1.sprite = sprite4A;
                A2.sprite = sprite4A;
                backAnimatorCall();

            }else if(foundSprite == sprite6){
                Debug.Log("Back 15");
                Q1.sprite = sprite5;
                Q2.sprite = sprite5;

                A1.sprite = sprite5A;
                A2.sprite = sprite5A;
                backAnimatorCall();
            }else if(foundSprite == sprite7){
                Debug.Log("Back 14");
                Q1.sprite = sprite6;
                Q2.sprite = sprite6;

                A1.sprite = sprite6A;
                A2.sprite = sprite6A;
                backAnimatorCall();

            }else if(foundSprite == sprite8){
                Debug.Log("Back 13");
                Q1.sprite = sprite7;
                Q2.sprite = sprite7;

                A1.sprite = sprite7A;
                A2.sprite = sprite7A;
                backAnimatorCall();

            }else if(foundSprite == sprite9){
                Debug.Log("Back 12");
                Q1.sprite = sprite8;
                Q2.sprite = sprite8;

                A1.sprite = sprite8A;
                A2.sprite = sprite8A;

                backAnimatorCall();

            }else if(foundSprite == sprite10){
                Debug.Log("Back 11");
                Q1.sprite = sprite9;
                Q2.sprite = sprite9;

                A1.sprite = sprite9A;
                A2.sprite = sprite9A;

                backAnimatorCall();

            }else if(foundSprite == sprite11 && itemValue == 11){
                Debug.Log("Back 10");
                Q1.sprite = sprite10;
                Q2.sprite = sprite10;

                A1.sprite = sprite10A;
                A2.sprite = sprite10A;
                backAnimatorCall();

            }else if(foundSprite == sprite12 && itemValue == 11){
                Debug.Log("Back 9");
                Q1.sprite = sprite11;
                Q2.sprite = sprite11;

                A1.sprite = sprite11A;
                A2.sprite = sprite11A;
                backAnimatorCall();
            }else if(foundSprite == sprite13 && itemValue == 11){
                Debug.Log("Back 8");
                Q1.sprite = sprite12;
                Q2.sprite = sprite12;

                A1.sprite = sprite12A;
                A2.sprite = sprite12A;
                backAnimatorCall();
            }else if(foundSprite == sprite14 && itemValue == 11){
                Debug.Log("Back 7");
                Q1.sprite = sprite13;
                Q2.sprite = sprite13;
                A1.sprite = sprite13A;
                A2.sprite = sprite13A;
                backAnimatorCall();
            }else if(foundSprite == sprite15 && itemValue == 11){
                Debug.Log("Back 6");
                Q1.sprite = sprite14;
                Q2.sprite = sprite14;
                A1.sprite = sprite14A;
                A2.sprite = sprite14A;
                backAnimatorCall();
            }else if(foundSprite == sprite16 && itemValue == 11){
                Debug.Log("Back 5");
                Q1.sprite = sprite15;
                Q2.sprite = sprite15;
                A1.sprite = sprite15A;
                A2.sprite = sprite15A;
                backAnimatorCall();
            }else if(foundSprite == sprite17 && itemValue == 11){
                Debug.Log("Back 4");
                Q1.sprite = sprite16;
                Q2.sprite = sprite16;
                A1.sprite = sprite16A;
                A2.sprite = sprite16A;
                backAnimatorCall();
            }else if(foundSprite == sprite18 && itemValue == 11){
                Debug.Log("Back 3");
                Q1.sprite = sprite17;
                Q2.sprite = sprite17;
                A1.sprite = sprite17A;
                A2.sprite = sprite17A;
                backAnimatorCall();
            }else if(foundSprite == sprite19 && itemValue == 11){
                Debug.Log("Back 2");
                Q1.sprite = sprite18;
                Q2.sprite = sprite18;
                A1.sprite = sprite18A;
                A2.sprite = sprite18A;
                backAnimatorCall();
            }else if (foundSprite == sprite20 && itemValue == 11){
                Debug.Log("Back 1");
                Q1.sprite = sprite19;
                Q2.sprite = sprite19;
                A1.sprite = sprite19A;
                A2.sprite = sprite19A;
                backAnimatorCall();
            }
        }

        // Plays the clip for the new sprite because both Images were updated above. A call that
        // matched no branch replays the current sprite's clip.
        PlayAudio(back);

    }

    /// <summary>
    /// Plaies the audio.
    /// </summary>
    /// <param name="back">If set to <c>true</c> back.</param>
    void PlayAudio(bool back){
        Sprite foundSprite = null;

        // Reads Q1 on forward and Q2 on back, as ChangeTheDamnSprite does. The chain checks the
        // twenty plain sprites first, then the twenty A-variants, and plays nothing if no field
        // matches.
        if(!back){
            foundSprite = Q1.sprite;
        }else{
            foundSprite = Q2.sprite;
        }

        if(foundSprite == sprite1){

            // Each branch plays its clip once through this object's AudioSource with a volume
            // scale of 35. The component is fetched on every call, so the object must carry an
            // AudioSource.
            GetComponent<AudioSource>().PlayOneShot(one, 35f);

        }else if(foundSprite == sprite2){

            GetComponent<AudioSource>().PlayOneShot(two, 35f);

        }else if(foundSprite == sprite3){

            GetComponent<AudioSource>().PlayOneShot(three, 35f);

        }else if(foundSprite == sprite4){

            GetComponent<AudioSource>().PlayOneShot(four, 35f);

        }else if(foundSprite == sprite5){

            GetComponent<AudioSource>().PlayOneShot(five, 35f);

        }else if(foundSprite == sprite6){

            GetComponent<AudioSource>().PlayOneShot(six, 35f);

        }else if(foundSprite == sprite7){

            GetComponent<AudioSource>().PlayOneShot(seven, 35f);

        }else if(foundSprite == sprite8){

            GetComponent<AudioSource>().PlayOneShot(eight, 35f);

        }else if(foundSprite == sprite9){

            GetComponent<AudioSource>().PlayOneShot(nine, 35f);

        }else if(foundSprite == sprite10){

            GetComponent<AudioSource>().PlayOneShot(ten, 35f);

        }else if(foundSprite == sprite11){

            GetComponent<AudioSource>().PlayOneShot(ele, 35f);

        }else if(foundSprite == sprite12){

            GetComponent<AudioSource>().PlayOneShot(twel, 35f);

        }else if(foundSprite == sprite13){

            GetComponent<AudioSource>().PlayOneShot(thirtin, 35f);

        }else if(foundSprite == sprite14){

            GetComponent<AudioSource>().PlayOneShot(fourtin, 35f);

        }else if(foundSprite == sprite15){

            GetComponent<AudioSource>().PlayOneShot(fiftin, 35f);

        }else if(foundSprite == sprite16){

            GetComponent<AudioSource>().PlayOneShot(sixtin, 35f);

        }else if(foundSprite == sprite17){

            GetComponent<AudioSource>().PlayOneShot(seventin, 35f);

        }else if(foundSprite == sprite18){

            GetComponent<AudioSource>().PlayOneShot(eighttin, 35f);

        }else if(foundSprite == sprite19){

            GetComponent<AudioSource>().PlayOneShot(ninetin, 35f);

        }else if(foundSprite == sprite20){

            GetComponent<AudioSource>().PlayOneShot(twenty, 35f);

        }else if(foundSprite == sprite1A){

            // A-variant sprites map to the same clips as their plain counterparts, e.g. sprite7A
            // plays seven.
            GetComponent<AudioSource>().PlayOneShot(one, 35f);


        }else if(foundSprite == sprite2A){

            GetComponent<AudioSource>().PlayOneShot(two, 35f);

        }else if(foundSprite == sprite3A){

            GetComponent<AudioSource>().PlayOneShot(three, 35f);

        }else if(foundSprite == sprite4A){

            GetComponent<AudioSource>().PlayOneShot(four, 35f);

        }else if(foundSprite == sprite5A){

            GetComponent<AudioSource>().PlayOneShot(five, 35f);

        }else if(foundSprite == sprite6A){

            GetComponent<AudioSource>().PlayOneShot(six, 35f);

        }else if(foundSprite == sprite7A){

            GetComponent<AudioSource>().PlayOneShot(seven, 35f);

        }else if(foundSprite == sprite8A){

            GetComponent<AudioSource>().PlayOneShot(eight, 35f);

        }else if(foundSprite == sprite9A){

            GetComponent<AudioSource>().PlayOneShot(nine, 35f);

        }else if(foundSprite == sprite10A){

            GetComponent<AudioSource>().PlayOneShot(ten, 35f);

        }else if(foundSprite == sprite11A){

            GetComponent<AudioSource>().PlayOneShot(ele, 35f);

        }else if(foundSprite == sprite12A){

            GetComponent<AudioSource>().PlayOneShot(twel, 35f);

        }else if(foundSprite == sprite13A){

            GetComponent<AudioSource>().PlayOneShot(thirtin, 35f);

        }else if(foundSprite == sprite14A){

            GetComponent<AudioSource>().PlayOneShot(fourtin, 35f);

        }else if(foundSprite == sprite15A){

            GetComponent<AudioSource>().PlayOneShot(fiftin, 35f);

        }else if(foundSprite == sprite16A){

            GetComponent<AudioSource>().PlayOneShot(sixtin, 35f);

        }else if(foundSprite == sprite17A){

            GetComponent<AudioSource>().PlayOneShot(seventin, 35f);

        }else if(foundSprite == sprite18A){

            GetComponent<AudioSource>().PlayOneShot(eighttin, 35f);

        }else if(foundSprite == sprite19A){

            GetComponent<AudioSource>().PlayOneShot(ninetin, 35f);

        }else if(foundSprite == sprite20A){

            GetComponent<AudioSource>().PlayOneShot(twenty, 35f);
        }
    }


    public void Click_Event(int index){
        // index picks the button action: 0 steps forward, 1 steps back, 2 leaves for the Home
        // scene, 3 replays the current clip, and any other value does nothing.
        switch(index){
        case 0:{
                // Shows an ad before stepping. The sprite moves before currentNumber rises, so the
                // Candy refresh afterwards matches the new sprite.
                AdmobAds.showAds();
                ChangeTheDamnSprite(false);
                currentNumber++;
                changeCandyCount(currentNumber);
            }
            break;

            case 1:{
                // Back runs in reverse order: the count drops and Candy updates first, then the
                // sprite steps back. At currentNumber 0 it becomes -1, which changeCountBack wraps
                // to 19 while the sprite wraps from sprite1 to sprite20.
                currentNumber--;
                changeCountBack(currentNumber);
                ChangeTheDamnSprite(true);
            }
            break;

            case 2:
                AdmobAds.showAds();
                // Loads the scene by name, so a scene called Home must be in the build.
                Application.LoadLevel("Home");

            break;

        case 3:

                // Replays the clip for Q1's current sprite without stepping.
                PlayAudio(false);

            break;

        default:
            break;
        }
    }

    public void changeCandyCount(int count){

        // Activates Candy[count] without hiding lower entries, so active entries build up as the
        // count rises. Past 19 the count resets to 0, is written back to currentNumber, every
        // entry is hidden, and only Candy[0] is shown; from 19 a forward click passes 20 and
        // leaves just Candy[0]. Callers must pass 0 or more, since Click_Event sends decrements to
        // changeCountBack instead.
        Debug.Log("Candy Count= " + count.ToString());
        if(count > 19){
            count = 0;
            currentNumber = count;
            for (int i = 0; i < Candy.Length; i++)
            {
                Candy[i].SetActive(false);
            }
        }
        Candy[count].SetActive(true);
    }

    public void changeCountBack(int count){
        // Undoes one forward step. Below 0 the count wraps to 19, is written back to
        // currentNumber, and every entry is shown, matching a full count.
        if (count < 0){
            count = 19;
                currentNumber = count;
            Debug.Log("Candy Count= " + count.ToString());
            for (int i = 0; i < Candy.Length; i++)
            {
                Candy[i].SetActive(true);
            }
        }else{
            // Shows Candy[count] and hides the entry above it; count 4 shows Candy[4] and hides
            // Candy[5]. At 19 there is no entry above, so the count + 1 < 20 check skips the hide.
            Debug.Log("Candy Count= " + count.ToString());
            Candy[count].SetActive(true);
            if(count + 1 < 20){
                Candy[count + 1].SetActive(false);
            }
        }
    }

    public void ChangeCount(int count){
    }
}
