// Stand-in for UnityEngine.Resources, TextAsset and AsyncOperation (UnityEngine is not to be had
// here). Assets are files under <app folder>/Resources/: a path names a file without its extension.
// .bytes, .json, .xml and .txt files load as TextAssets. A .prefab file lists the component types of
// the prefab's GameObject, one full type name a line; it loads as a new inactive template
// GameObject, to be copied with Object.Instantiate.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] _bytes;

		public TextAsset(string text)
		{
			_bytes = Encoding.UTF8.GetBytes(text);
		}

		internal TextAsset(byte[] bytes)
		{
			_bytes = bytes;
		}

		public byte[] bytes { get { return _bytes; } }
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }
	}

	public class AsyncOperation
	{
	}

	public static class Resources
	{
		// In the order a file is looked for when several share a name.
		static readonly string[] Extensions = { ".bytes", ".json", ".xml", ".txt", ".prefab" };

		public static T Load<T>(string path) where T : Object
		{
			string file = Find(path);
			if (file == null)
				return null;
			string name = Path.GetFileName(path);
			if (!file.EndsWith(".prefab"))
			{
				TextAsset asset = new TextAsset(File.ReadAllBytes(file));
				asset.name = name;
				return asset as T;
			}
			GameObject prefab = LoadPrefab(file, name);
			if (prefab is T)
				return (T)(Object)prefab;
			return prefab.GetComponent(typeof(T)) as T;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}

		static string Find(string path)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string ext in Extensions)
			{
				string file = Path.Combine(root, path + ext);
				if (File.Exists(file))
					return file;
			}
			return null;
		}

		// The template's components are not awoken and get no frames; Instantiate adds them anew.
		// Like an asset, the template outlives scene loads.
		static GameObject LoadPrefab(string file, string name)
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			go.dontDestroyOnLoad = true;
			foreach (string line in File.ReadAllLines(file))
			{
				string typeName = line.Trim();
				if (typeName == "" || typeName.StartsWith("#"))
					continue;
				Type type = FindType(typeName);
				if (type == null)
					throw new InvalidOperationException("Prefab " + file + ": no type " + typeName);
				Component c = (Component)Activator.CreateInstance(type);
				c.gameObject = go;
				c.name = name;
				go.components.Add(c);
			}
			return go;
		}

		static Type FindType(string typeName)
		{
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(typeName);
				if (type != null)
					return type;
			}
			return null;
		}
	}
}
