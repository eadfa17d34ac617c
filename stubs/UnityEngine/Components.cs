// Stand-in for the Unity engine, which no registry serves: the values and components that hold
// what the scripts set. No renderer or sound device is rebuilt: nothing is drawn, a sprite is a
// blank placeholder (the art is missing), and a sound writes its object's name to the log.
using System;

namespace UnityEngine
{
	public record struct Color(float r, float g, float b, float a = 1f)
	{
		public static Color white
		{
			get { return new Color(1f, 1f, 1f); }
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f); }
		}
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// A blank placeholder: the game's art is missing.
	/// </summary>
	public class Sprite
	{
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Component
	{
		public Color backgroundColor;
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Writes the object's name to the log in place of the sound.
		/// </summary>
		public void Play()
		{
			Console.Error.WriteLine("sound: " + gameObject.name);
		}
	}
}
