// Stand-in for Unity's assets and Resources: Resources.Load returns the host's prefab for a path,
// else the file Resources/<path>.<ext> beside the binaries, typed by its extension.
// Art and sound are zero-byte placeholders whose asset name is the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		internal Material() { }

		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length { get { return 0; } }
	}

	public class TextAsset : Object
	{
		internal byte[] m_bytes;

		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

		/// <summary>The folder that holds the game's Resources; the binaries' folder by default.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		static readonly string[] s_extensions = { ".txt", ".bytes", ".png", ".ogg", ".mat", ".ttf" };

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			GameObject prefab = Engine.Prefab(path);
			if (prefab != null) return systemTypeInstance.IsInstanceOfType(prefab) ? prefab : null;

			foreach (var ext in s_extensions)
			{
				string file = Path.Combine(root, path + ext);
				if (!s_cache.TryGetValue(file, out var asset))
				{
					if (!File.Exists(file)) continue;
					asset = Read(file, ext);
					asset.name = path;
					s_cache[file] = asset;
				}
				if (systemTypeInstance.IsInstanceOfType(asset)) return asset;
			}
			return null;
		}

		static Object Read(string file, string ext)
		{
			switch (ext)
			{
				case ".png": return new Texture2D(1, 1);
				case ".ogg": return new AudioClip();
				case ".mat": return new Material();
				case ".ttf": return new Font();
				default: return new TextAsset { m_bytes = File.ReadAllBytes(file) };
			}
		}

		public static void UnloadUnusedAssets() { }
	}
}
