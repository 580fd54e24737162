/*
 * Promotes four other games. Start copies a link from each of four text resources into
 * PlayerPrefs. Update then watches for a click or a new touch, hit-tests the 2D scene, and opens
 * the stored link for the collider named Game1 to Game4. Only the collider's name decides which
 * link opens.
 */
using UnityEngine;

public class GamePromoScript : MonoBehaviour {
		/// <summary>
		/// Read once when the object is created; Update uses it to choose mouse or touch input.
		/// </summary>
		RuntimePlatform platform = Application.platform;
 	// Use this for initialization
	void Start () {
 		//store them into PlayerPrefs
 	    TextAsset theText1 = Resources.Load("GamePromo/Game1") as TextAsset;
        TextAsset theText2 = Resources.Load("GamePromo/Game2") as TextAsset;
        TextAsset theText3 = Resources.Load("GamePromo/Game3") as TextAsset;
        TextAsset theText4 = Resources.Load("GamePromo/Game4") as TextAsset;
        
        // Resources.Load returns null for a missing asset, so a missing file makes .text throw
        // here and leaves the later keys unwritten.
        PlayerPrefs.SetString("Game1URL", theText1.text);
        PlayerPrefs.SetString("Game2URL", theText2.text);
        PlayerPrefs.SetString("Game3URL", theText3.text);
        PlayerPrefs.SetString("Game4URL", theText4.text);
	}
	
	// Update is called once per frame
	void Update () {
        // Only the Windows editor reads the mouse; every other platform, other editors included,
        // reads the first touch.
        if (platform == RuntimePlatform.WindowsEditor)
        {

                if (Input.GetMouseButtonDown(0))
                {

                    if (checkTouch(Input.mousePosition) == "Game1")
                    {

                        // Falls back to an empty string when the key was never written.
                        Application.OpenURL(PlayerPrefs.GetString("Game1URL", string.Empty));

                    }else if (checkTouch(Input.mousePosition) == "Game2"){
                        Application.OpenURL(PlayerPrefs.GetString("Game2URL", string.Empty));
                    }else if (checkTouch(Input.mousePosition) == "Game3"){

                        Application.OpenURL(PlayerPrefs.GetString("Game3URL", string.Empty));

                    }else if (checkTouch(Input.mousePosition) == "Game4"){

                        Application.OpenURL(PlayerPrefs.GetString("Game4URL", string.Empty));
                    }


                }
        }else{
            if(Input.touchCount > 0)
            {

                // Only the Began phase counts, so holding a finger down opens the link once.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {

                    if (checkTouch(Input.GetTouch(0).position) == "Game1")
                    {

                        Application.OpenURL(PlayerPrefs.GetString("Game1URL", string.Empty));
                        
                    }else if (checkTouch(Input.GetTouch(0).position) == "Game2"){
                        Application.OpenURL(PlayerPrefs.GetString("Game2URL", string.Empty));
                    }else if (checkTouch(Input.GetTouch(0).position) == "Game3"){

                        Application.OpenURL(PlayerPrefs.GetString("Game3URL", string.Empty));

                    }else if (checkTouch(Input.GetTouch(0).position) == "Game4"){

                        Application.OpenURL(PlayerPrefs.GetString("Game4URL", string.Empty));
                    }

                }
            }
        }

    }

    /// <summary>
    /// The same hit test as in NewGameAds, but without a catch, so a missing main camera throws out
    /// of Update.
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
        return string.Empty;


    }

}
