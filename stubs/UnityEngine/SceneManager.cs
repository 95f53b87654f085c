// Stand-in for UnityEngine.SceneManagement (UnityEngine is not to be had here).
// Scenes come from the build settings that the player hands to Engine.Boot. A load is done at the end
// of the frame: the objects of the old scene are destroyed (but those kept by DontDestroyOnLoad), the
// new scene's objects are created, and sceneUnloaded, sceneLoaded and activeSceneChanged are raised.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0
	}

	public struct Scene
	{
		internal int handle;

		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool IsValid() { return handle != 0; }
	}

	public static class SceneManager
	{
		internal static List<SceneSetup> buildSettings = new List<SceneSetup>();

		static Scene _active;
		static int _pending = -1;
		static int _handles;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		public static Scene GetActiveScene()
		{
			return _active;
		}

		public static void LoadScene(string sceneName)
		{
			int index = buildSettings.FindIndex(s => s.name == sceneName);
			if (index < 0)
				throw new ArgumentException("Scene '" + sceneName + "' is not in the build settings");
			LoadScene(index);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= buildSettings.Count)
				throw new ArgumentException("Scene index " + sceneBuildIndex + " is not in the build settings");
			_pending = sceneBuildIndex;
		}

		internal static void ResetState()
		{
			_active = new Scene();
			_pending = -1;
			sceneLoaded = null;
			sceneUnloaded = null;
			activeSceneChanged = null;
		}

		internal static void ApplyPendingLoad()
		{
			while (_pending >= 0)
			{
				int index = _pending;
				_pending = -1;

				Scene old = _active;
				if (old.IsValid())
				{
					foreach (GameObject go in GameObject.All())
					{
						if (go.scene.handle == old.handle && !go.dontDestroyOnLoad)
							Object.DestroyImmediate(go);
					}
					if (sceneUnloaded != null)
						sceneUnloaded(old);
				}

				SceneSetup setup = buildSettings[index];
				Scene scene = new Scene { handle = ++_handles, name = setup.name, buildIndex = index };
				_active = scene;
				foreach (KeyValuePair<string, Type[]> entry in setup.objects)
				{
					GameObject go = new GameObject(entry.Key);
					foreach (Type type in entry.Value)
						go.AddComponent(type);
				}
				if (sceneLoaded != null)
					sceneLoaded(scene, LoadSceneMode.Single);
				if (activeSceneChanged != null)
					activeSceneChanged(old, scene);
			}
		}
	}
}
