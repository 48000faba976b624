// Stand-in for the Unity engine: the built-in components and assets the game uses. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// orthographic only
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Color backgroundColor;

		public static Camera main
		{
			// This finds the camera by the object name "Main Camera", whereas Unity returns the
			// first enabled camera tagged MainCamera, whatever its name.
			get { GameObject go = GameObject.Find("Main Camera"); return go == null ? null : go.GetComponent<Camera>(); }
		}

		float Unit { get { return orthographicSize / (Screen.height / 2f); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / Unit + Screen.width / 2f, (w.y - c.y) / Unit + Screen.height / 2f, w.z - c.z);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetBool(string name, bool value) { values[name] = value; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0f; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Debug.Log("♪ " + clip.name); }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// reads the size from the PNG header
		public bool LoadImage(byte[] data)
		{
			// Only a PNG header is accepted, and only the size is read from it. Unity's LoadImage
			// also takes JPG data and decodes the pixels.
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, name = texture.name };
		}
	}

	// a circle; the host sets its radius, the transform's scale multiplies it
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		internal float Radius
		{
			get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}
	}

	// the game builds no bundles: sounds come from Resources
	public class AssetBundle : Object
	{
		/// <summary>
		/// This always returns null here, whereas Unity's AssetBundle.Load returns the named asset
		/// from the bundle.
		/// </summary>
		public Object Load(string name, Type type) { return null; }
	}
}
