/*
 * Polls input every frame and turns a tap or click on a 2D collider into an action chosen by that
 * object's name: quit, load the Home scene, open the store page held in appUrl, or open a share
 * page built from shareText and appUrl. On iPhone and Android only the first touch is checked, and
 * only in its Began phase; in the Windows editor a left mouse press is checked, and any other
 * platform ignores input. Names must match exactly, and an object with none of these names does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class RateApp : MonoBehaviour {

	private int count;
	// your app url.
	string shareText = "Hi, I like 'Kids 123 Learning Numbers'. Please download it from Google Play Store.";
	/// <summary>
	/// Used both as the page opened for rating and as the shared link on every share page.
	/// </summary>
	string appUrl = "https://play.google.com/store/apps/details?id=com.Kids123learningNumbers.Free";
	private const string tAddress = "http://twitter.com/intent/tweet";
	private const string AppId = "YOUR_FACEBOOK_APP_ID";
	private const string ShareUrl = "http://www.facebook.com/dialog/feed";    

	// Use this for initialization
	RuntimePlatform platform = Application.platform; // to refer "other" platform
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// platform is read once when the component is created, so the branch taken here never
		// changes while it runs.
		if(platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android)
		{
			if (Input.touchCount > 0)
			{
				if (Input.GetTouch (0).phase == TouchPhase.Began)
				{

					// The same first-touch position is tested against each name in turn, and the
					// first match wins.
					if (checkTouch (Input.GetTouch (0).position) == "Exit") 
					{
						Application.Quit ();
					} else if (checkTouch (Input.GetTouch (0).position) == "Home") 
					{
						Application.LoadLevel ("Home");
					} 
					else if (checkTouch (Input.GetTouch (0).position) == "RateApp") 
					{
						Application.OpenURL (appUrl);
					} 
					else if (checkTouch (Input.GetTouch (0).position) == "facebook") 
					{
						// Builds the feed dialog query from ShareUrl and AppId, URL-escaping each
						// value so the spaces and quotes in shareText survive as query parameters.
						Application.OpenURL (ShareUrl + "?app_id=" + AppId + "&display=popup&link=" + WWW.EscapeURL (appUrl) + "&name=" + WWW.EscapeURL ("Kids 123 Learning Numbers") + "&caption=" + WWW.EscapeURL ("Kids 123 Learning Numbers") + "&description=" + WWW.EscapeURL (shareText) + "&picture=" + WWW.EscapeURL ("https://lh3.googleusercontent.com/rcoXlr3aNAQpB6eMkEGUrepjj8ZW3s843N3eUoGCTQYPcKY_c-ZYYgqEQf3DYCpbSw=w300-rw") + "&redirect_uri=" + WWW.EscapeURL ("http://www.facebook.com/"));
					} 
					else if (checkTouch (Input.GetTouch (0).position) == "twitter") 
					{
						// The post text and the link go in as separate escaped parameters.
						Application.OpenURL (tAddress + "?text=" + WWW.EscapeURL (shareText) +"&url=" + WWW.EscapeURL (appUrl) + "&related=" + WWW.EscapeURL ("https://twitter.com/IxradexMFenbetix") + "&lang=" + WWW.EscapeURL ("en"));
					} 
					else if (checkTouch (Input.GetTouch (0).position) == "googleplus") 
					{
						Application.OpenURL ("https://plus.google.com/share?url=" + appUrl);
					}
				}
			}
		}
		else if (platform == RuntimePlatform.WindowsEditor) {
			// Uses the same name dispatch as the touch branch, driven by the mouse position
			// instead of the first touch.
			if (Input.GetMouseButtonDown(0))
			{
				if (checkTouch (Input.mousePosition) == "Exit") 
				{
					Application.Quit ();
				} else if (checkTouch (Input.mousePosition) == "Home") 
				{
					Application.LoadLevel ("Home");
				} 
				else if (checkTouch (Input.mousePosition) == "RateApp") 
				{
					Application.OpenURL (appUrl);
				} 
				else if (checkTouch (Input.mousePosition) == "facebook") 
				{
					Application.OpenURL (ShareUrl + "?app_id=" + AppId + "&display=popup&link=" + WWW.EscapeURL (appUrl) + "&name=" + WWW.EscapeURL ("Kids 123 Learning Numbers") + "&caption=" + WWW.EscapeURL ("Kids 123 Learning Numbers") + "&description=" + WWW.EscapeURL (shareText) + "&picture=" + WWW.EscapeURL ("https://lh3.googleusercontent.com/rcoXlr3aNAQpB6eMkEGUrepjj8ZW3s843N3eUoGCTQYPcKY_c-ZYYgqEQf3DYCpbSw=w300-rw") + "&redirect_uri=" + WWW.EscapeURL ("http://www.facebook.com/"));
				} 
				else if (checkTouch (Input.mousePosition) == "twitter") 
				{
					Application.OpenURL (tAddress + "?text=" + WWW.EscapeURL (shareText) +"&url=" + WWW.EscapeURL (appUrl) + "&related=" + WWW.EscapeURL ("https://twitter.com/IxradexMFenbetix") + "&lang=" + WWW.EscapeURL ("en"));
				} 
				else if (checkTouch (Input.mousePosition) == "googleplus") 
				{
					Application.OpenURL ("https://plus.google.com/share?url=" + appUrl);
				}
			}
		}
	}


	/// <summary>
	/// Converts the screen point to world space through Camera.main, drops z, and asks Physics2D
	/// for a collider at that point. It returns that collider's GameObject name, or an empty string
	/// when nothing is hit, which matches none of the names. A camera tagged MainCamera must exist,
	/// otherwise Camera.main is null and this throws.
	/// </summary>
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
}
