/*
 * Keeps the state of one rotating promotion: an index from 1 to 9 stored in PlayerPrefs, the
 * package name read from that entry's text file, and the picture downloaded for it. NewGameAds
 * reads the shared Instance to decide whether to show the promotion, and restarts the cycle by
 * clearing the fields and running GetPackageNameAsync and CallAdDownloadAsync as coroutines on its
 * own MonoBehaviour. This class is not a MonoBehaviour, so it cannot start coroutines itself. Each
 * successful picture download moves the stored index on, so the next cycle uses the next entry.
 */
using UnityEngine;
using System.Collections;

public class LoadTextureFromURI {
	
	/// <summary>
	/// Assigned in the constructor, so it always refers to the most recently constructed object;
	/// getLoadTextureFromURI returns the same reference.
	/// </summary>
	public static LoadTextureFromURI Instance;
	
	/// <summary>
	/// Stays empty until a package-name fetch succeeds; NewGameAds only shows a promotion while
	/// this is non-empty, and clears it to start a new cycle.
	/// </summary>
	public string AdPackageName = string.Empty;
	
	public bool downloadStarted = false;
	public bool TextureDownloadedFromUrl = false;
	
	/// <summary>
	/// Index of the current entry, read from the loadAdsInt preference and kept within 1..9 by the
	/// wrap checks below.
	/// </summary>
	private int loadAdsInt = 1;
        
    public Texture2D UpdatedTexture;
	
	public LoadTextureFromURI()	{

		Instance = this;

    }
    
    public static LoadTextureFromURI getLoadTextureFromURI() {    	
    	return Instance;
    }

	public void CallAdDownload() {
try{
            loadAdsInt = PlayerPrefs.GetInt("loadAdsInt", 1);
            // A stored value above 9 wraps back to 1.
            if (loadAdsInt > 9) loadAdsInt = 1;

		// Both flags block a second start, but only downloadStarted is set here.
		if (TextureDownloadedFromUrl == false && downloadStarted == false) {
			setImage();
			GetPackageName();

            downloadStarted = true;
        }
}catch{}
	}


    public IEnumerator CallAdDownloadAsync() {
      // Runs only once a package name is known, so the picture belongs to the entry whose name was
      // accepted.
      if (AdPackageName.Length > 0){  
              loadAdsInt = PlayerPrefs.GetInt("loadAdsInt", 1);
            if (loadAdsInt > 9) loadAdsInt = 1;

		if (TextureDownloadedFromUrl == false) {
			 WWW www = new WWW("http://www.ixtevik.com/NewGameAds/"+loadAdsInt+".jpg");
             yield return www;
             // On a network or server error nothing is stored and the index stays, so the same
             // picture is fetched again next cycle.
             if (www.error != null) { www.Dispose(); yield break; }

             UpdatedTexture = www.texture;
             www.Dispose();
             www = null; 

             TextureDownloadedFromUrl = true;    

              
             // Saves the next index with wrap-around: at 4 it saves 5, and at 9 the field drops to
             // 0 so 1 is saved. The field itself is not advanced.
             if ((loadAdsInt+1) > 9) loadAdsInt = 0;
              PlayerPrefs.SetInt("loadAdsInt", loadAdsInt + 1);
		}
      }
	}


    public IEnumerator GetPackageNameAsync(){
    		
      if (AdPackageName.Length == 0){  
              loadAdsInt = PlayerPrefs.GetInt("loadAdsInt", 1);
            if (loadAdsInt > 9) loadAdsInt = 1;

            WWW w = new WWW("http://www.ixtevik.com/NewGameAds/"+loadAdsInt+".txt");
            yield return w;

            // On a network error the name stays empty and the stored index is unchanged, so the
            // same entry is tried again next cycle.
            if(w.error == null){
               // If the check rejects the name, the stored index moves to the next entry (9 wraps
               // to 1) and the name stays empty, so no picture is fetched this cycle.
               if(checkInstalledApp(w.text) == true){
                AdPackageName = w.text; 
               }else{ //otherwise move on to the next ad
                AdPackageName = string.Empty; 
                

                int loadAdTemp =  loadAdsInt + 1; //store the loadadsint +1 temp.

                if(loadAdTemp> 9) loadAdTemp = 1; 

                  PlayerPrefs.SetInt("loadAdsInt", loadAdTemp); 
               }
 
            }
       }
    }


    /// <summary>
    /// Returns true only when the getLaunchIntentForPackage call throws; a normal return, whether
    /// null or not, gives false, and so does any other exception.
    /// </summary>
    bool checkInstalledApp(string bundleId) {
        try{
        bool isApplicationExist = false;
        // Get Package Manager
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        // Try get LaunchIntent for Package
        try{
         launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleId);
        }catch{
        isApplicationExist = true;
        }
        if(isApplicationExist){
        return true;
        }
        return false;
        }catch{
        return false;
        }
       
    }

	/// <summary>
	/// Performs the same download and index advance as CallAdDownloadAsync, but without the
	/// package-name condition.
	/// </summary>
	IEnumerator setImage() { 
             WWW www = new WWW("http://www.ixtevik.com/NewGameAds/"+loadAdsInt+".jpg");
             yield return www;
             // On a network or server error nothing is stored and the index stays, so the same
             // picture is fetched again next cycle.
             if (www.error != null) { www.Dispose(); yield break; }

             UpdatedTexture = www.texture;
             www.Dispose();
             www = null; 

		TextureDownloadedFromUrl = true;
               
             if ((loadAdsInt+1) > 9) loadAdsInt = 0;
              PlayerPrefs.SetInt("loadAdsInt", loadAdsInt + 1);
	}
	
	/// <summary>
	/// Stores whatever text the request returns, with no installed-app check and no index change.
	/// </summary>
	IEnumerator GetPackageName(){
            WWW w = new WWW("http://www.ixtevik.com/NewGameAds/"+loadAdsInt+".txt");
            yield return w;
            
            if(w.error == null){
                AdPackageName = w.text;
            }
	}
}
