using UnityEngine;

/// <summary>
/// Tints the sprite in the colour opposite to the background.
/// </summary>
public class SpriteColorChanger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// On a black theme the sprite turns white, so it stays visible.
    /// </summary>
    private void OnChangeToBlack()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
    }

    private void OnChangeToWhite()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.black;

    }
}
