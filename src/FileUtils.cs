using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Paths and loads of the game's asset files, which live under &lt;app folder&gt;/Resources/.
/// </summary>
public class FileUtils : SingletonData<FileUtils>
{
	public string GetFullPath(string relativePath)
	{
		return Path.Combine(AppContext.BaseDirectory, "Resources", relativePath);
	}

	/// <summary>
	/// Loads an asset by its file name ("TrashManObject.prefab"); for a component type, the
	/// component of the loaded prefab.
	/// </summary>
	public T LoadFromFile<T>(string path) where T : UnityEngine.Object
	{
		return Resources.Load<T>(Path.ChangeExtension(path, null));
	}
}
