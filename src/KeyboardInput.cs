using UnityEngine;

public class KeyboardInput : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    // Escape goes back one scene, and quits from scene index 0 or 1.
	    if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Application.loadedLevel > 1) Application.LoadLevel(Application.loadedLevel-1);
            else Application.Quit();
        }
    }
}
