using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float targetaspect = 16.0f / 9.0f;
//get screen
		float windowaspect = (float)Screen.width / (float)Screen.height;
		//find how much screen scale down or up
		float scaleheight = windowaspect / targetaspect;

//if the scaler is less than 1 then 
		if (scaleheight < 1.0f)
		{  
			
			Rect rect = GetComponent<Camera>().rect;
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			GetComponent<Camera>().rect = rect;

		}
		else // add pillarbox
		{float scalewidth = 1.0f / scaleheight;

			Rect rect = GetComponent<Camera>().rect;

			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth)/2f;
			rect.y = 0;

			GetComponent<Camera>().rect = rect;

		}
	
	}
	

}
