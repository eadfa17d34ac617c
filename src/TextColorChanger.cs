using UnityEngine;

/// <summary>
/// Text coloured opposite to the background.
/// </summary>
public class TextColorChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnChangeToBlack()
    {
        // On the black theme the text turns white, so it stays readable.
        gameObject.GetComponent<TextMesh>().color = Color.white;
    }

    private void OnChangeToWhite()
    {
        gameObject.GetComponent<TextMesh>().color = Color.black;

    }
}
