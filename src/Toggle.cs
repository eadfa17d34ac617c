/*
 * A clickable on/off switch: each click flips is_enabled and shows sprite0 when on and sprite1
 * when off; Hangwoman reads is_enabled on the object named sound_on to decide whether to play
 * sounds.
 */
using UnityEngine;

public class Toggle : MonoBehaviour {

    public Sprite sprite0, sprite1;

    public bool is_enabled;

    // Use this for initialization
    void Start () {
        if (is_enabled)
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite0;
        else
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseUp()
    {
        is_enabled = !is_enabled;
        if (is_enabled)
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite0;
        else
            gameObject.GetComponent<SpriteRenderer>().sprite = sprite1;
    }
}
