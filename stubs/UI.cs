// Stand-in for Unity's UI (UnityEngine.UI), scene manager (UnityEngine.SceneManagement) and analytics (UnityEngine.Analytics): they hold their values.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Outline : Behaviour
	{
		public Color effectColor;
	}

	public class Dropdown : Behaviour
	{
		public class OptionData
		{
			public string text;
		}

		public List<OptionData> options = new List<OptionData>();
		public Text captionText;
		public int value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>
		/// Events only go to the log in this stub, unlike Unity Analytics, which sends them to its
		/// service.
		/// </summary>
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			var parts = new List<string>();
			foreach (var p in eventData) parts.Add(p.Key + "=" + p.Value);
			Debug.Log("Analytics " + customEventName + " " + string.Join(" ", parts));
		}
	}
}
