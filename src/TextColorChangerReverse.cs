using UnityEngine;

/// <summary>
/// Text that takes the same colour as the background, the reverse of TextColorChanger.
/// </summary>
public class TextColorChangerReverse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnChangeToBlack()
    {
        // On the black theme the text turns black.
        gameObject.GetComponent<TextMesh>().color = Color.black;
    }

    private void OnChangeToWhite()
    {
        gameObject.GetComponent<TextMesh>().color = Color.white;

    }
}
