using UnityEngine;
using UnityEngine.SceneManagement;

public class GoStart : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Loads the start scene as soon as this object starts. A scene named "start" must be in
        // the build.
        SceneManager.LoadScene("start");
    }
	
}
