/*
 * Drives the console player by typed names, as a user would, and checks the loaded scene, texts,
 * colours, panels, stored values and the log. The constructor clears stored values and captures
 * standard error. Dispose puts back the entries that tests replace. Each test starts with
 * Program.Launch, directly or through Play, and Boot unloads every object first, so no scene
 * object carries over from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the console player's scenes through the scripts of src/: what the player does first, then
/// the rules it rests on.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// Saved so Dispose can restore the static GameData.data, which Play and several tests
	/// overwrite.
	/// </summary>
	readonly string[] data = GameData.data;
	/// <summary>
	/// AudioSource.Play and unanswered messages write to standard error, so sound checks search
	/// this text.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// Removes the stored category, theme and file, so nothing from an earlier test or run is
		// read back.
		PlayerPrefs.DeleteAll();
		Console.SetError(log);
	}

	public void Dispose()
	{
		GameData.data = data;
	}

	/// <summary>
	/// Launches with these entries and picks the first one's category.
	/// </summary>
	static void Play(params string[] entries)
	{
		GameData.data = entries;
		Program.Launch();
		// The entry's second field is the button name: "ÉTÉ,SAISONS" clicks "SAISONS", matched
		// without regard to case.
		Program.Type(entries[0].Split(',')[1]);
	}

	static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The text of the object, or of its label.
	/// </summary>
	static TextMesh Text(string name)
	{
		// The object's own components come first, so "word" gives its own mesh, while a button or
		// key such as "new" or "E" gives its child "label".
		return GameObject.Find(name).GetComponentInChildren<TextMesh>();
	}

	static int PartsShown()
	{
		return Find<Hangwoman>("hangwoman").parts.Count(part => part.GetComponent<SpriteRenderer>().enabled);
	}

	/// <summary>
	/// Types every key in order, which ends the round won or lost, and reads the word then shown.
	/// </summary>
	static string Reveal()
	{
		// Once the won or lost panel is in, keys leave the clickable list, so the remaining keys
		// only answer "not on the screen".
		foreach (char key in Program.keys)
		{
			Program.Type(key.ToString());
		}
		return Text("word").text;
	}

	[Fact]
	public void Launch_plays_the_intro_and_slides_in_the_start_menu()
	{
		Program.Launch();
		Assert.Equal("start", Application.loadedLevelName);
		Assert.Equal(0f, GameObject.Find("categories").transform.position.x);
	}

	[Fact]
	public void A_category_button_loads_a_word_of_it()
	{
		GameData.data = new[] { "PARIS,PAYS", "NEW YORK,VILLES" };
		Program.Launch();
		Program.Type("villes");
		Assert.Equal("VILLES", PlayerPrefs.GetString("category"));
		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal("VILLES", Text("category").text);
		// "NEW YORK" is expected as three underscores, a line break, then four underscores.
		Assert.Equal("___\n____", Text("word").text);
	}

	[Fact]
	public void The_right_letters_win_the_round()
	{
		Play("ÉTÉ,SAISONS");
		// No key is É, so the test expects E to uncover both É letters.
		Program.Type("t");
		Program.Type("e");
		Assert.Equal("ÉTÉ", Text("word").text);
		Assert.Equal(Find<Hangwoman>("hangwoman").color_good, Text("E").color);
		Assert.Equal("1/1", Text("score").text);
		Assert.True(Find<Tweener>("won").shown);
		Assert.Contains("sound: sound_win", log.ToString());
	}

	[Fact]
	public void Eleven_misses_lose_the_round_and_a_key_counts_once()
	{
		Play("ÉTÉ,SAISONS");
		Program.Type("A");
		// The repeated A must not add a second part; the ten misses that follow bring the count to
		// 11.
		Program.Type("A");
		Assert.Equal(1, PartsShown());
		foreach (char key in "BCDFGHIJKL")
		{
			Program.Type(key.ToString());
		}
		Assert.Equal(11, PartsShown());
		Assert.Equal("ÉTÉ", Text("word").text);
		Assert.Equal("0/1", Text("score").text);
		Assert.True(Find<Tweener>("lost").shown);
		Assert.Contains("sound: sound_fail", log.ToString());
	}

	[Fact]
	public void Next_keeps_the_score_and_new_resets_it()
	{
		Play("ÉTÉ,SAISONS");
		// A misses and T and E win; next must keep the score but clear the parts, the key colours
		// and the word.
		foreach (string name in new[] { "A", "T", "E", "next" })
		{
			Program.Type(name);
		}
		Assert.Equal("1/1", Text("score").text);
		Assert.Equal(0, PartsShown());
		Assert.Equal(Color.black, Text("T").color);
		Assert.Equal("___", Text("word").text);
		Program.Type("new");
		Assert.Equal("0/0", Text("score").text);
	}

	[Fact]
	public void A_stored_theme_comes_back_and_theme_switches_every_colour()
	{
		// Stored before Play, so the theme is read when the scenes are built.
		PlayerPrefs.SetString("color_theme", "white");
		Play("ÉTÉ,SAISONS");
		Program.Type("T");
		Program.Type("A");
		Assert.Equal(Color.white, Find<Camera>("camera").backgroundColor);
		Program.Type("theme");
		Hangwoman game = Find<Hangwoman>("hangwoman");
		Assert.Equal(Color.black, Find<Camera>("camera").backgroundColor);
		Assert.Equal(Color.white, Text("word").color);
		Assert.Equal(Color.black, Text("new").color);
		Assert.Equal(Color.white, Find<SpriteRenderer>("part1").color);
		Assert.Same(Find<SpriteChanger>("theme").black_sprite, Find<SpriteRenderer>("theme").sprite);
		Assert.Equal(Color.black, Text("B").color);
		Assert.Equal(Color.white, Find<SpriteRenderer>("B").color);
		Assert.Equal(game.color_good, Text("T").color);
		Assert.Equal(game.color_bad, Text("A").color);
	}

	[Fact]
	public void Sound_plays_only_while_sound_on_is_on()
	{
		Play("ÉTÉ,SAISONS");
		// The toggle starts on, so this first click turns the sound off.
		Program.Type("sound_on");
		Program.Type("A");
		Assert.DoesNotContain("sound:", log.ToString());
		Program.Type("sound_on");
		Program.Type("B");
		Assert.Contains("sound: sound_click", log.ToString());
	}

	[Fact]
	public void Escape_and_back_leave_the_game_and_escape_quits_the_start()
	{
		Play("ÉTÉ,SAISONS");
		// Escape in the game scene returns to start; the second Escape, in start, quits.
		Program.Type("esc");
		Assert.Equal("start", Application.loadedLevelName);
		Program.Type("SAISONS");
		Program.Type("back");
		Assert.Equal("start", Application.loadedLevelName);
		Assert.False(Application.quitCalled);
		Program.Type("esc");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void A_pass_draws_each_word_of_the_category_once()
	{
		Program.Launch();
		Program.Type("CORPS");
		// Counted from the full data, so the test follows whatever CORPS entries there are.
		int count = GameData.data.Count(entry => entry.EndsWith(",CORPS"));
		List<string> drawn = new List<string>();
		for (int i = 0; i < count; i++)
		{
			drawn.Add(Reveal());
			Program.Type("next");
		}
		Assert.Equal(count, drawn.Distinct().Count());
	}

	[Fact]
	public void The_last_entry_can_come_first()
	{
		Play("ÉTÉ,SAISONS", "HIVER,SAISONS");
		// "_____" is the mask of HIVER; the loop stops after 40 tries, so a draw that never picks
		// it fails the test rather than running forever.
		for (int i = 0; i < 40 && Text("word").text != "_____"; i++)
		{
			Program.Type("new");
		}
		Assert.Equal("_____", Text("word").text);
	}

	[Fact]
	public void Mix_takes_every_entry_and_the_pool_refills_after_a_pass()
	{
		GameData.data = new[] { "ÉTÉ,SAISONS", "LUNDI,JOURS" };
		Program.Launch();
		Program.Type("MIX");
		string[] pass = new string[2];
		for (int i = 0; i < 2; i++)
		{
			pass[i] = Reveal();
			Program.Type("next");
		}
		Assert.Contains("ÉTÉ", pass);
		Assert.Contains("LUNDI", pass);
		// After a full pass of both entries, a third word must still be drawn, and it must come
		// from the same two.
		Assert.Contains(Reveal(), pass);
	}

	[Fact]
	public void Hide_wins_when_a_message_is_on_both_lists()
	{
		// Not inside any scene: no frame runs, so only the message below acts on the panel.
		Tweener panel = new GameObject("panel").AddComponent<Tweener>();
		panel.showOn = panel.hideOn = new[] { "OnGameWon" };
		panel.gameObject.SendMessage("OnGameWon");
		Assert.False(panel.shown);
	}
}
