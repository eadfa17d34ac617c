/*
 * Runs each hangman round. It picks a random comma-separated entry from GameData.data, filtered by
 * the stored category, and keeps a masked copy of the word. It answers OnLetterChosen messages by
 * rebuilding the mask in CheckLetter and broadcasting OnGood or OnBad, then OnGameWon or
 * OnGameFailed at the end of a round. This component also receives those last two broadcasts and
 * uses them to count the score. One body part is revealed per wrong attempt, eleven misses end the
 * round, and Update redraws the word and score every frame.
 */
using UnityEngine;
using System.Collections;
using System;

public class Hangwoman : MonoBehaviour {
	public TextMesh word_mesh;

	/// <summary>
	/// word_to_show always has one character per character of word_to_guess, with "_" for letters
	/// not yet found; CheckLetter indexes both strings by the same position.
	/// </summary>
	private string word_to_guess = "POLAND";
	private string word_to_show = "______";

	private int wrong_attempts;
	public GameObject[] parts;

	public Color color_good;
	public Color color_bad;
	public Color color_normal;
    public TextMesh category;
    public TextMesh good_bad;

    public TextMesh timer;

    private int good;
    private int bad;
    private string[] wrds;

    /// <summary>
    /// Holds the entries not yet played in this cycle, each split into word then category;
    /// GetNewWord removes what it picks and refills the pool when it is empty.
    /// </summary>
    private System.Collections.ArrayList words;

    // Use this for initialization
    void Start () {
		foreach (GameObject part in parts) {
			part.GetComponent<SpriteRenderer>().enabled=false;
		} 
        

        // Shows the stored category until GetNewWord replaces it with the chosen entry's own
        // category.
        category.text = PlayerPrefs.GetString("category").ToUpper();

        this.wrds = GameData.data;

        good = 0;
        bad = 0;

        wrong_attempts = 0;

        ReloadWords();
        GetNewWord();
	}

    // Update is called once per frame
    void Update()
    {
        // Once there are eleven wrong attempts, the full word is shown instead of the mask.
        if (wrong_attempts < 11)
        {
            word_mesh.text = word_to_show;
        }
        else
        {
            word_mesh.text = word_to_guess;
        }
        // The score is wins over finished rounds, so 3 wins and 1 loss gives "3/4".
        good_bad.text = good.ToString() + "/" + (good+bad).ToString();

        // Spaces revealed in multi-word entries become line breaks, so each word sits on its own
        // line.
        word_mesh.text = word_mesh.text.Replace(" ", "\n");
    }

    private void ReloadWords()
    {
        print(wrds.Length);
        words = new System.Collections.ArrayList();
        foreach(string word in wrds)
        {
            // With MIX every entry is kept. Otherwise an entry such as "WORD,CAT" is kept only
            // when its second field equals the stored category in upper case, so categories in the
            // data must be upper case to match.
            if (PlayerPrefs.GetString("category").ToUpper().Equals("MIX"))
            {
                words.Add(word.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
            }
            else
            {
                string[] word_cat = word.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (word_cat[1].Equals(PlayerPrefs.GetString("category").ToUpper()))
                {
                    words.Add(word_cat);
                }
            }
        }
    }

	private void GetNewWord() {
        if (words.Count == 0)
        {
            ReloadWords();
        }
        // Random.Range with ints excludes its upper bound, so the count lets every remaining word
        // come up.
        string[] word = (string[])words[UnityEngine.Random.Range(0,words.Count)];

        // Removing the pick means no entry repeats until the pool is used up and reloaded.
        words.Remove(word);

        word_to_guess = word[0];
        category.text = word[1];

		word_to_show = String.Empty;

		for (int i=0;i<word_to_guess.Length;i++){
			word_to_show += "_";
		}
		// Checking a space reveals every space at once, so multi-word entries show their gaps from
		// the start.
		CheckLetter(" ");
	}

	private bool CheckLetter(string letter) {
		string word_to_show_new=string.Empty;

        string czech_letter1 = string.Empty;
        string czech_letter2 = string.Empty;

        // Each entry is a base letter followed by its accented variants, and guessing the base
        // letter also reveals those variants. For example, guessing "E" against "CAFÉ" with mask
        // "____" gives "___É" and returns true.
        string[] czech_letters = {"AÁ", "CČ", "DĎ", "EÉĚ", "IÍ", "NŇ", "OÓ", "RŘ", "SŠ", "TŤ", "UÚŮ", "YÝ", "ZŽ" };
        foreach (string s in czech_letters)
        {
            // For a letter with no entry, both variants stay empty; a one-character substring
            // never equals an empty string, so such a letter matches only exactly.
            if (letter == s.Substring(0,1))
            {
                czech_letter1 = s.Substring(1, 1);
                if (s.Length == 3) czech_letter2 = s.Substring(2, 1);
            }
        }
		
		bool in_word = false;

		for (int i=0; i<word_to_guess.Length; i++) {
			if (word_to_guess.Substring(i,1).Equals(letter)) {
				word_to_show_new+=letter;
				in_word=true;
            }
            else if (word_to_guess.Substring(i, 1).Equals(czech_letter1))
            {
                word_to_show_new   += czech_letter1;
                in_word             = true;
            }
            else if (word_to_guess.Substring(i, 1).Equals(czech_letter2))
            {
                word_to_show_new   += czech_letter2;
                in_word             = true;
            }
            else {
				// Positions already revealed keep their letter, so earlier correct guesses survive
				// the rebuild.
				if (!word_to_show.Substring(i,1).Equals("_")) {
					word_to_show_new+=word_to_show.Substring(i,1);
				}
				else {
					word_to_show_new+="_";
				}
			}
		}
		word_to_show=word_to_show_new;
		
		return in_word;
	}


	private void OnLetterChosen(string letter) {
		bool in_word = CheckLetter(letter);
		if (in_word) {
			BroadcastMessage("OnGood", letter);
			// The OnGameWon broadcast also reaches this component's own OnGameWon, which adds the
			// win.
			if (!word_to_show.Contains("_")) {
				BroadcastMessage("OnGameWon", SendMessageOptions.DontRequireReceiver);
                
                // Sounds play only while the object named sound_on has its Toggle enabled.
                if (GameObject.Find("sound_on").GetComponent<Toggle>().is_enabled)
                    GameObject.Find("sound_win").GetComponent<AudioSource>().Play();
			}
            else
            {
                if (GameObject.Find("sound_on").GetComponent<Toggle>().is_enabled) GameObject.Find("sound_click").GetComponent<AudioSource>().Play();
            }
		}
		else {
			BroadcastMessage("OnBad", letter);
			wrong_attempts++;
            if (GameObject.Find("sound_on").GetComponent<Toggle>().is_enabled) GameObject.Find("sound_click").GetComponent<AudioSource>().Play();
        }

		// Parts are revealed in array order, so the first wrong_attempts entries of parts are
		// visible.
		int i = 0;
		// shows one body part for each wrong attempt
		foreach (GameObject part in parts) {
			if (i<wrong_attempts) part.GetComponent<SpriteRenderer>().enabled=true;
			i++;
		}

		// Testing for equality fires the failure once, at the eleventh miss, the same count at
		// which Update switches to showing the full word.
		if (wrong_attempts == 11) {
            BroadcastMessage("OnGameFailed", SendMessageOptions.DontRequireReceiver);
            if (GameObject.Find("sound_on").GetComponent<Toggle>().is_enabled)
                GameObject.Find("sound_fail").GetComponent<AudioSource>().Play();
        }

       
	}

    private void OnGameWon()
    {
        good++;
    }

    private void OnGameFailed()
    {
        bad++;
    }

    /// <summary>
    /// Resets the score and body parts for a fresh game and refills the pool before drawing a word.
    /// </summary>
    private void OnLoadGame()
    {
        foreach (GameObject part in parts)
        {
            part.GetComponent<SpriteRenderer>().enabled = false;
        }

        category.text = PlayerPrefs.GetString("category").ToUpper();
        
        good = 0;
        bad = 0;

        wrong_attempts = 0;

        ReloadWords();
        GetNewWord();
    }

    /// <summary>
    /// Starts the next round without touching the score; OnColorReset returns the letter keys to
    /// the theme colour and makes them clickable again.
    /// </summary>
    private void OnNewWord() {
		wrong_attempts = 0;
		GetNewWord();

		BroadcastMessage("OnColorReset", SendMessageOptions.DontRequireReceiver);
		foreach (GameObject part in parts) {
			part.GetComponent<SpriteRenderer>().enabled=false;
		}
	}
}
