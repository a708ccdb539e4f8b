// Stand-in for UnityEngine's inert components and assets (renderers, materials, lights, particles, audio, textures), inspector attributes and Resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
		/// <summary>
		/// Returns the shared material itself, made if absent, so edits reach all renderers sharing
		/// it; Unity's material gives each renderer its own copy.
		/// </summary>
		public Material material { get => sharedMaterial ??= new Material(); set => sharedMaterial = value; }
		public Material[] materials { get; set; } = new Material[0];
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly List<Vector3> points = new List<Vector3>();
		public int positionCount
		{
			get => points.Count;
			set { while (points.Count < value) points.Add(Vector3.zero); if (points.Count > value) points.RemoveRange(value, points.Count - value); }
		}
		public void SetPosition(int index, Vector3 position) => points[index] = position;
		public Vector3 GetPosition(int index) => points[index];
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Material() { }
		public Material(Material source) { if (source != null) { name = source.name; color = source.color; } }
	}

	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class RuntimeAnimatorController : Object { }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat { RGB24, RGBA32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipChain = true) { this.width = width; this.height = height; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		/// <summary>
		/// Gives zeroed bytes, width × height × 3 long, not PNG data as Unity does; ReadPixels and
		/// Apply do nothing.
		/// </summary>
		public byte[] EncodeToPNG() => new byte[width * height * 3];
	}

	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public readonly Dictionary<string, byte[]> binaryData = new Dictionary<string, byte[]>();
		public void AddField(string fieldName, string value) => fields[fieldName] = value;
		/// <summary>
		/// Drops the file name, which Unity sends with the data.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => binaryData[fieldName] = contents;
	}

	public enum SystemLanguage { Arabic, Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Turkish, Unknown }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) => this.header = header; }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public readonly float height; public SpaceAttribute(float height = 8f) => this.height = height; }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public readonly Type type; public RequireComponent(Type requiredComponent) => type = requiredComponent; }

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			// Any path gives a new blank asset named after it, where Unity returns null if none is
			// found.
			var asset = (T)Activator.CreateInstance(typeof(T), true);
			asset.name = path;
			return asset;
		}
		public static Object Load(string path) => Load<Object>(path);
	}
}
