using UnityEngine;

public class scaleBG : MonoBehaviour {
	
	// This is used to scale all background / theme images so that they always fit onto the screen.
	// Use this for initialization
	void Start () {
		ScaleBackground();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ScaleBackground(){
		// get the width of the sprite
		float sprite_w=GetComponent<SpriteRenderer>().sprite.bounds.size.x;
		
		// get the height of the sprite
		float sprite_h=GetComponent<SpriteRenderer>().sprite.bounds.size.y;
		
		// get the screen height and width in world units
		float screen_h=Camera.main.orthographicSize * 2;
		float screen_w=(screen_h/Screen.height)*Screen.width;

		// calculate local scale depending on the screen size...
		Vector3 scale = transform.localScale;
		scale.x = screen_w/(sprite_w*1);
		scale.y = screen_h/(sprite_h*1);
		
		// set scale
		transform.localScale = scale;
	}
}
