// Stand-in for the Unity engine's camera, audio, animation, rendering and particle components: they hold their values and record what a person would see or hear.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor;

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, 0);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			Engine.Heard.Add("sound " + clip?.name);
		}
	}

	public class Animation : Behaviour
	{
		public string lastPlayed;

		public bool Play(string animation)
		{
			lastPlayed = animation;
			return true;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Behaviour
	{
	}

	public class SpriteRenderer : Renderer
	{
		MaterialPropertyBlock block = new MaterialPropertyBlock();

		public void GetPropertyBlock(MaterialPropertyBlock dest)
		{
			foreach (var p in block.values) dest.values[p.Key] = p.Value;
		}

		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			block = new MaterialPropertyBlock();
			foreach (var p in properties.values) block.values[p.Key] = p.Value;
		}
	}

	public class MaterialPropertyBlock
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { values[name] = value; }

		public void SetColor(string name, Color value) { values[name] = value; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		public float duration = 1f;

		public void Clear() { }

		public void Simulate(float t) { }

		public void Play() { }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}
}
