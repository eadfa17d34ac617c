/*
 * Recolours all child text and sprites when the theme switches. Text flips only if it has the old
 * theme colour, so tinted text keeps its tint, while sprites always take the colour opposite the
 * background.
 */
using UnityEngine;

public class MultiColorChanger : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnChangeToBlack()
    {
        foreach(TextMesh tm in gameObject.GetComponentsInChildren<TextMesh>())
        {
            // Only pure white text changes here; any other colour is left alone.
            if (tm.color==Color.white) tm.color = Color.black;
        }
        foreach (SpriteRenderer sr in gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            sr.color = Color.white;
        }
    }

    private void OnChangeToWhite()
    {
        foreach (TextMesh tm in gameObject.GetComponentsInChildren<TextMesh>())
        {
            if (tm.color == Color.black) tm.color = Color.white;
        }
        foreach (SpriteRenderer sr in gameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            sr.color = Color.black;
        }

    }
}
