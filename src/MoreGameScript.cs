/*
 * An empty MonoBehaviour: Start and Update do nothing, so attaching it has no effect.
 */
using UnityEngine;

public class MoreGameScript : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
