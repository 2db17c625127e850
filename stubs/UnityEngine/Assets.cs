// A plain stand-in for the Unity engine: art and sound as named placeholders, with no renderer or sound device.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		// Stands in for the sound device: writes the clip's name.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			System.Console.WriteLine("sound " + clip.name);
		}
	}

	public struct Color
	{
		public float r, g, b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}

	public class Material : Object
	{
		public Color color;

		// Takes the colour between start's (t 0) and end's (t 1).
		public void Lerp(Material start, Material end, float t)
		{
			color = new Color(start.color.r * (1f - t) + end.color.r * t, start.color.g * (1f - t) + end.color.g * t, start.color.b * (1f - t) + end.color.b * t);
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
