using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The console player: does the engine's part for the game's three scenes, builds them in code
/// from the scripts of src/, turns typed lines into clicks and key releases, and prints the
/// screen as text.
/// </summary>
public static class Program
{
	/// <summary>
	/// A to Z, and the accented letters of GameData that no letter group of Hangwoman uncovers.
	/// </summary>
	public const string keys = "ABCDEFGHIJKLMNOPQRSTUVWXYZÀÂÊËÏ";

	static void Main()
	{
		Launch();
		Console.WriteLine(Screen());
		string line;
		while (!Application.quitCalled && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Type(line.Trim()));
		}
	}

	/// <summary>
	/// Registers the scenes in build order and plays the intro, which loads the start scene.
	/// </summary>
	public static void Launch()
	{
		Application.Boot(("intro", Intro), ("start", Menu), ("game", Game));
		Frames();
	}

	/// <summary>
	/// Releases Escape for "esc", else clicks the object of that name on the screen, then runs the
	/// frames that the tweens and scene loads take; answers with the screen.
	/// </summary>
	public static string Type(string line)
	{
		if (line.Equals("esc", StringComparison.OrdinalIgnoreCase))
		{
			Input.ReleaseKey(KeyCode.Escape);
		}
		else
		{
			GameObject target = Clickable().FirstOrDefault(o => o.name.Equals(line, StringComparison.OrdinalIgnoreCase));
			if (target == null) return "\"" + line + "\" is not on the screen";
			target.SendMessage("OnMouseUp");
		}
		Frames();
		return Screen();
	}

	/// <summary>
	/// Three seconds of frames: a tween takes one, and a scene load starts one more.
	/// </summary>
	static void Frames()
	{
		for (int i = 0; i < 30; i++)
		{
			Application.Frame(0.1f);
		}
	}

	public static string Screen()
	{
		Camera cam = MonoBehaviour.FindObjectsOfType<Camera>()[0];
		StringBuilder screen = new StringBuilder();
		screen.AppendLine("== " + Application.loadedLevelName + ", background " + (cam.backgroundColor == Color.white ? "white" : "black") + " ==");
		foreach (TextColorChanger text in MonoBehaviour.FindObjectsOfType<TextColorChanger>())
		{
			screen.AppendLine("  " + text.gameObject.GetComponent<TextMesh>().text.Replace('\n', ' '));
		}
		foreach (Hangwoman game in MonoBehaviour.FindObjectsOfType<Hangwoman>())
		{
			screen.AppendLine("parts shown: " + game.parts.Count(part => part.GetComponent<SpriteRenderer>().enabled) + " of 11");
		}
		screen.AppendLine("panels in: " + string.Join(", ", MonoBehaviour.FindObjectsOfType<Tweener>().Where(panel => panel.shown).Select(panel => panel.gameObject.name)));
		foreach (Toggle sound in MonoBehaviour.FindObjectsOfType<Toggle>())
		{
			screen.AppendLine("sound " + (sound.is_enabled ? "on" : "off"));
		}
		screen.Append("type: " + string.Join(", ", Clickable().Select(o => o.name)) + ", esc");
		return screen.ToString();
	}

	/// <summary>
	/// The objects that take a click and are on the screen: not in a panel that is slid out, and no
	/// key while the won or the lost panel lies over the keyboard.
	/// </summary>
	static IEnumerable<GameObject> Clickable()
	{
		bool covered = MonoBehaviour.FindObjectsOfType<Tweener>().Any(panel => panel.shown && panel.gameObject.name is "won" or "lost");
		return MonoBehaviour.FindObjectsOfType<MonoBehaviour>()
			.Where(script => script is ButtonClick || script is Toggle || script is LetterClick && !covered)
			.Select(script => script.gameObject)
			.Where(o => SlidIn(o.transform));
	}

	static bool SlidIn(Transform transform)
	{
		return transform == null || (transform.gameObject.GetComponent<Tweener>()?.shown ?? true) && SlidIn(transform.parent);
	}

	static void Intro()
	{
		new GameObject("init").AddComponent<init>();
		new GameObject("go_start").AddComponent<GoStart>();
	}

	/// <summary>
	/// The start scene: a button for each category of GameData and for MIX.
	/// </summary>
	static void Menu()
	{
		GameObject root = Root();
		Tweener panel = Panel("categories", root, true);
		panel.msgTarget = root;
		foreach (string category in GameData.data.Select(entry => entry.Split(',')[1]).Distinct().Append("MIX"))
		{
			ButtonClick button = Labelled(category, panel.gameObject, root, "OnLoading");
			button.category = category;
			button.scene_to_go = "game";
		}
	}

	static void Game()
	{
		GameObject root = Root();
		Tweener board = Panel("board", root, true);
		board.msgTarget = root;
		GameObject hangwoman = Child("hangwoman", board.gameObject);
		Hangwoman game = hangwoman.AddComponent<Hangwoman>();
		game.category = Plain("category", hangwoman);
		game.word_mesh = Plain("word", hangwoman);
		game.good_bad = Plain("score", hangwoman);
		game.color_good = new Color(0f, 0.8f, 0f);
		game.color_bad = new Color(0.9f, 0f, 0f);
		game.color_normal = Color.black;
		game.parts = new GameObject[11];
		for (int i = 0; i < game.parts.Length; i++)
		{
			game.parts[i] = Child("part" + (i + 1), hangwoman);
			game.parts[i].AddComponent<SpriteRenderer>();
			game.parts[i].AddComponent<SpriteColorChanger>();
		}
		GameObject keyboard = Child("keyboard", hangwoman);
		keyboard.AddComponent<MultiColorChanger>();
		foreach (char letter in keys)
		{
			GameObject key = Child(letter.ToString(), keyboard);
			key.AddComponent<SpriteRenderer>();
			key.AddComponent<LetterClick>();
			Text("label", key, letter.ToString(), Color.black);
		}
		foreach ((string name, string message) in new[] { ("won", "OnGameWon"), ("lost", "OnGameFailed") })
		{
			Tweener panel = Panel(name, hangwoman, false);
			panel.showOn = new[] { message };
			panel.hideOn = new[] { "OnNewWord", "OnLoadGame" };
			Labelled("next", panel.gameObject, hangwoman, "OnNewWord");
		}
		Labelled("new", hangwoman, hangwoman, "OnLoadGame");
		GameObject sound_on = Child("sound_on", root);
		sound_on.AddComponent<SpriteRenderer>();
		Toggle toggle = sound_on.AddComponent<Toggle>();
		toggle.sprite0 = new Sprite();
		toggle.sprite1 = new Sprite();
		toggle.is_enabled = true;
		foreach (string name in new[] { "sound_click", "sound_win", "sound_fail" })
		{
			Child(name, root).AddComponent<AudioSource>();
		}
		Labelled("back", root, root, "OnBack").scene_to_go = "start";
	}

	/// <summary>
	/// A scene's root, which holds the theme and Escape, with its camera and theme button.
	/// </summary>
	static GameObject Root()
	{
		GameObject root = new GameObject("root");
		Camera cam = new GameObject("camera").AddComponent<Camera>();
		cam.backgroundColor = Color.black;
		root.AddComponent<StartScreen>().cam = cam;
		root.AddComponent<KeyboardInput>();
		SpriteChanger theme = Button("theme", root, root, "OnColorChange").gameObject.AddComponent<SpriteChanger>();
		theme.black_sprite = new Sprite();
		theme.white_sprite = new Sprite();
		theme.gameObject.GetComponent<SpriteRenderer>().sprite = theme.black_sprite;
		return root;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static TextMesh Text(string name, GameObject parent, string text, Color color)
	{
		TextMesh mesh = Child(name, parent).AddComponent<TextMesh>();
		mesh.text = text;
		mesh.color = color;
		return mesh;
	}

	/// <summary>
	/// Plain text, in the colour opposite to the background.
	/// </summary>
	static TextMesh Plain(string name, GameObject parent)
	{
		TextMesh mesh = Text(name, parent, "", Color.white);
		mesh.gameObject.AddComponent<TextColorChanger>();
		return mesh;
	}

	static Tweener Panel(string name, GameObject parent, bool shown)
	{
		Tweener panel = Child(name, parent).AddComponent<Tweener>();
		panel.shown = shown;
		return panel;
	}

	static ButtonClick Button(string name, GameObject parent, GameObject target, string message)
	{
		GameObject button = Child(name, parent);
		button.AddComponent<SpriteRenderer>();
		ButtonClick click = button.AddComponent<ButtonClick>();
		click.target = target;
		click.message = message;
		return click;
	}

	/// <summary>
	/// A button whose sprite is tinted against the background, under a label in the background's colour.
	/// </summary>
	static ButtonClick Labelled(string name, GameObject parent, GameObject target, string message)
	{
		ButtonClick click = Button(name, parent, target, message);
		click.gameObject.AddComponent<SpriteColorChanger>();
		Text("label", click.gameObject, name, Color.black).gameObject.AddComponent<TextColorChangerReverse>();
		return click;
	}
}
