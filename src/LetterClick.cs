/*
 * Acts as one letter key. At start it reads its letter from its child TextMesh. When clicked, it
 * sends that letter to the object named hangwoman as OnLetterChosen. It recolours itself when an
 * OnGood or OnBad message names that same letter.
 */
using UnityEngine;

public class LetterClick : MonoBehaviour
{
    private TextMesh tm;
    private string letter;
    private GameObject target;
    private bool clicked;

    // Use this for initialization
    void Start()
    {
        tm = gameObject.GetComponentInChildren<TextMesh>();
        letter = tm.text;

        target = GameObject.Find("hangwoman");
    }

    void OnMouseUp()
    {
        // The clicked flag stops a key being chosen twice until OnColorReset clears it.
        if (!clicked)
        {
            clicked = true;
            target.SendMessage("OnLetterChosen", letter);
        }
    }

    private void OnGood(string str)
    {
        if (letter == str)
        {
            tm.color = target.GetComponent<Hangwoman>().color_good;
        }
    }

    private void OnBad(string str)
    {
        if (letter == str)
        {
            tm.color = target.GetComponent<Hangwoman>().color_bad;
        }
    }

    private void OnColorReset()
    {
        if (PlayerPrefs.GetString("color_theme").Equals("white"))
        {
            tm.color = Color.white;
        }
        else
        {
            tm.color = Color.black;
        }
        clicked = false;
    }

    private void OnLoadGame()
    {
        OnColorReset();
    }
}
