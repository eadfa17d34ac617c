/*
 * Stores the black or white colour theme in PlayerPrefs and applies it by setting the camera
 * background and broadcasting OnChangeToBlack or OnChangeToWhite down this object. It also loads
 * the scene stored under scene_to_go once a hide tween reports completion.
 */
using UnityEngine;

public class StartScreen : MonoBehaviour {

    public Camera cam;

	// Use this for initialization
	void Start () {
        // OnColorChange toggles, so the stored theme is forced to black first; a white preference
        // then toggles back to white and gets applied, while black needs no broadcast.
        if (PlayerPrefs.GetString("color_theme").Equals("white"))
        {
            PlayerPrefs.SetString("color_theme", "black");
            OnColorChange();
        }
        else
        {
            PlayerPrefs.SetString("color_theme", "black");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnHideTweenComplete()
    {
        Application.LoadLevel(PlayerPrefs.GetString("scene_to_go"));
    }

    private void OnColorChange()
    {
        if (PlayerPrefs.GetString("color_theme").Equals("black"))
            PlayerPrefs.SetString("color_theme", "white");
        else
            PlayerPrefs.SetString("color_theme", "black");

        if (PlayerPrefs.GetString("color_theme").Equals("black"))
        {
            cam.backgroundColor = Color.black;
            BroadcastMessage("OnChangeToBlack", SendMessageOptions.DontRequireReceiver);
        }

        if (PlayerPrefs.GetString("color_theme").Equals("white"))
        {
            cam.backgroundColor = Color.white;
            BroadcastMessage("OnChangeToWhite", SendMessageOptions.DontRequireReceiver);
        }
    }

}
