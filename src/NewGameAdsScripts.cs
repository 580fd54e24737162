/*
 * Shows the downloaded promotion as a full-screen sprite with a close button and gray backdrop,
 * but only when the shared loader has both a picture and a package name and none has been shown
 * yet. A tap on the picture opens that package's store page; a tap on the close button hides the
 * three objects. Both taps set NewAdsDisplayed and call loadNewPackages, which clears the loader
 * and starts fetching the next entry, ready for a later Start to show it. Taps are matched by the
 * name of the 2D collider under the pointer.
 */
using UnityEngine;

public class NewGameAdsScripts : MonoBehaviour {

    public GameObject NewGameAdsImage;
    public GameObject CloseNewGame;

    public Texture2D NewGameTexture;
    
    public GameObject GrayBackground;
    
    /// <summary>
    /// Static, so it outlives the scene: Start shows the promotion only while it is false, and
    /// loadNewPackages acts only while it is true.
    /// </summary>
    public static bool NewAdsDisplayed = false;
    
    /// <summary>
    /// Read once when the object is created and used by Update to choose between touch and mouse
    /// input.
    /// </summary>
    RuntimePlatform platform = Application.platform;

    // Use this for initialization
    void Start () {
    	try{

    	        // All three must hold: nothing shown yet, a finished picture download, and an
    	        // accepted package name. Otherwise the promotion objects are hidden and the next fetch
    	        // runs: the name on one visit, the picture on a later one.
    	        if(NewAdsDisplayed == false && LoadTextureFromURI.getLoadTextureFromURI() != null && LoadTextureFromURI.getLoadTextureFromURI().TextureDownloadedFromUrl ==  true
              && LoadTextureFromURI.getLoadTextureFromURI().AdPackageName.Length > 0){
             //if downloaded from the url then update the texture

             //update the sprite - it is a sprite.
              
             SpriteRenderer spr = NewGameAdsImage.GetComponent<SpriteRenderer>();
             Sprite tempSpr = new Sprite();

             // Takes a 1048 by 524 pixel region from the bottom-left of the texture at 100 pixels
             // per unit, centered; the downloaded picture must be at least that large.
             tempSpr = Sprite.Create(LoadTextureFromURI.getLoadTextureFromURI().UpdatedTexture, new Rect(0.0f, 0.0f, 1048f, 524f), new Vector2(0.5f, 0.5f), 100.0f);

             spr.sprite = tempSpr;
             
              //show the graphics

             NewGameAdsImage.SetActive(true);
             CloseNewGame.SetActive(true);
             GrayBackground.SetActive(true);

             // Stops later Starts from showing the promotion again until loadNewPackages resets
             // the flag.
             NewAdsDisplayed = true;
          }else{
               NewGameAdsImage.SetActive(false);
             CloseNewGame.SetActive(false);
             GrayBackground.SetActive(false);
             if(LoadTextureFromURI.getLoadTextureFromURI() == null) new LoadTextureFromURI();
             StartCoroutine(LoadTextureFromURI.Instance.GetPackageNameAsync());
             StartCoroutine(LoadTextureFromURI.Instance.CallAdDownloadAsync());
          }
          
          }catch{}
	}
	
	/// <summary>
	/// Runs the same launch-intent lookup as checkInstalledApp on the current package name, but a
	/// failure outside the inner try returns true instead of false.
	/// </summary>
	bool callToDisplayAds(){
		try{
		string AdSitePackageName = LoadTextureFromURI.getLoadTextureFromURI().AdPackageName;
		
		  bool isApplicationExist = false;
        // Get Package Manager
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        // Try get LaunchIntent for Package
        try{
         launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", AdSitePackageName);
        }catch{
        isApplicationExist = true;
        }
        if(isApplicationExist){
        return true;
        }
        return false;
        }catch{ return true;}
		
	}
	
	
	void Update()
    {

try{

        // On Android only the first touch counts, and only in its Began phase; every other
        // platform uses the left mouse button.
        if (platform == RuntimePlatform.Android)
        {

            if(Input.touchCount > 0)
            {

                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {

                    // checkTouch runs again for the close-button test, so a miss costs two hit
                    // tests.
                    if (checkTouch(Input.GetTouch(0).position) == "NewGameAdsImage")
                    {	

                      // The market: scheme opens the store app's page for the current package
                      // name.
                      Application.OpenURL ("market://details?id=" + LoadTextureFromURI.getLoadTextureFromURI().AdPackageName);
                      
                    	NewAdsDisplayed = true;
                      // The flag is set just before, so loadNewPackages always passes its guard
                      // and resets the loader.
                      loadNewPackages();

                    }else if (checkTouch(Input.GetTouch(0).position) == "CloseNewGame"){
                    
	                    	// Closing only hides the objects; the fetch of the next promotion
	                    	// still starts below.
	                    	NewGameAdsImage.SetActive(false);
			                CloseNewGame.SetActive(false);
			                GrayBackground.SetActive(false);
							
						NewAdsDisplayed = true;
                         loadNewPackages();

                    }

                }
            }
        }else{
            if(Input.GetMouseButtonDown(0))
                {

                    if (checkTouch(Input.mousePosition) == "NewGameAdsImage")
                    {	//go to the URL if the url is there

                       Application.OpenURL ("market://details?id=" + LoadTextureFromURI.getLoadTextureFromURI().AdPackageName);
                      
                      		NewAdsDisplayed = true;
                      loadNewPackages();

                    
                    }else if (checkTouch(Input.mousePosition) == "CloseNewGame"){

	                    	NewGameAdsImage.SetActive(false);
			                CloseNewGame.SetActive(false);
			                GrayBackground.SetActive(false);
                    
                    	NewAdsDisplayed = true;
                         loadNewPackages();
                        
                    }


                }
        }



}catch{}

    }

/// <summary>
/// Converts the screen point to world space, keeps x and y, and returns the name of a 2D collider
/// at that point. A miss, or an exception such as a missing main camera, returns an empty string.
/// </summary>
string checkTouch(Vector3 pos)
    {
try{
        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);

        if (hit)
        {
            return hit.transform.gameObject.name;
        }
        return string.Empty;
        
        }catch{ return string.Empty;}

    }

    /// <summary>
    /// Clears the loader's picture flag and package name, then starts both fetches on this
    /// MonoBehaviour. StartCoroutine runs the name fetch up to its web request first; the picture
    /// fetch checks AdPackageName as soon as it starts and does nothing while it is empty.
    /// </summary>
    public void loadNewPackages(){
      if(NewAdsDisplayed == true){
      NewAdsDisplayed = false;
      LoadTextureFromURI.Instance.TextureDownloadedFromUrl = false;
               
             LoadTextureFromURI.getLoadTextureFromURI().AdPackageName = string.Empty;
             //now start the async process.
             StartCoroutine(LoadTextureFromURI.Instance.GetPackageNameAsync());
             StartCoroutine(LoadTextureFromURI.Instance.CallAdDownloadAsync());
      }
    }
}
