using UnityEngine;

public class ExitScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName != "Home"){
			Application.LoadLevel ("Home");
		}

		if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName == "Home") {
			Application.Quit ();
		}
	}
}
