using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the part of Unity's player: loads the first scene, runs the frames and turns typed
/// commands into taps, key presses and button presses. It holds no game logic.
/// </summary>
public partial class Host
{
	public const float FrameTime = 0.02f;

	readonly List<(string name, GameObject go, Action press)> buttons = new List<(string, GameObject, Action)>();

	public Host()
	{
		RegisterScenes();
	}

	public void Start()
	{
		Engine.LoadFirstScene();
	}

	/// <summary>Runs one command and gives back what it prints.</summary>
	public string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words[0])
		{
			case "tap":
				if (words.Length < 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
					return "usage: tap X Y";
				Tap(x, y);
				return "";
			case "press":
				if (words.Length < 2) return "usage: press NAME";
				return Press(words[1]) ? "" : "no button " + words[1] + " to press here";
			case "key":
				if (words.Length < 2 || !Enum.TryParse(words[1], out KeyCode key)) return "usage: key Escape";
				Engine.SetInput(null, key);
				Engine.Frame(FrameTime);
				return "";
			case "wait":
				if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
					return "usage: wait SECONDS";
				Wait(seconds);
				return "";
			case "show":
				return Show();
			case "quit":
				Application.Quit();
				return "";
			default:
				return "commands: tap X Y, press NAME, key Escape, wait SECONDS, show, quit";
		}
	}

	/// <summary>A tap at a world point: the mouse goes down there for one frame and, while the game panel is active, its pointer-down trigger runs.</summary>
	public void Tap(float x, float y)
	{
		Engine.SetInput(UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)), null);
		if (Master.UIGAME != null && Master.UIGAME.activeInHierarchy) Master.UIGAME.GetComponent<UIGame>().MouseClick();
		Engine.Frame(FrameTime);
	}

	public bool Press(string name)
	{
		var button = Pressable().FirstOrDefault(b => b.name == name);
		if (button.press == null) return false;
		button.press();
		Engine.Frame(FrameTime);
		return true;
	}

	public void Wait(float seconds)
	{
		for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime) Engine.Frame(FrameTime);
	}

	IEnumerable<(string name, GameObject go, Action press)> Pressable()
	{
		buttons.RemoveAll(b => b.go == null);
		return buttons.Where(b => b.go.activeInHierarchy).ToList();
	}

	/// <summary>The screen: scene, state, texts, buttons, camera background, the ball and what was heard or opened.</summary>
	public string Show()
	{
		var s = new StringBuilder();
		s.AppendLine("scene: " + Application.loadedLevelName + "   state: " + Master.state);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
			if (text.text != "") s.AppendLine("  " + text.name + ": " + text.text);
		if (Master.UIEND != null && Master.UIEND.activeInHierarchy)
		{
			UIEnd end = Master.UIEND.GetComponent<UIEnd>();
			int shown = new[] { end.endStar1, end.endStar2, end.endStar3 }.Count(star => star.transform.localScale.x > 0);
			s.AppendLine("  end screen stars: " + shown);
		}
		s.AppendLine("buttons: " + string.Join(" ", Pressable().Select(b => Describe(b.name, b.go))));
		if (UnityEngine.Camera.main != null) s.AppendLine("camera background: " + UnityEngine.Camera.main.backgroundColor);
		GameObject ball = GameObject.FindWithTag("Player");
		if (ball != null) s.AppendLine("ball: " + ball.transform.position);
		if (Engine.Heard.Count > 0) s.AppendLine("heard: " + string.Join(", ", Engine.Heard));
		Engine.Heard.Clear();
		return s.ToString().TrimEnd();
	}

	static string Describe(string name, GameObject go)
	{
		MenuButton level = go.GetComponent<MenuButton>();
		if (level == null) return name;
		bool locked = go.GetComponent<Image>().color.a < 1f;
		int stars = new[] { level.s1, level.s2, level.s3 }.Count(star => star.activeSelf);
		return name + "(" + (locked ? "locked" : "open") + (stars > 0 ? "," + stars + "*" : "") + ")";
	}
}
