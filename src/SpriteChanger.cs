using UnityEngine;

/// <summary>
/// Changes this object's sprite to match the theme.
/// </summary>
public class SpriteChanger : MonoBehaviour {

    public Sprite black_sprite, white_sprite;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reached by the StartScreen broadcast; requires a SpriteRenderer on this object.
    /// </summary>
    private void OnChangeToBlack()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = black_sprite;
    }

    private void OnChangeToWhite()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = white_sprite;

    }
}
