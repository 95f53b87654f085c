// Stand-in for the Unity player loop (UnityEngine is not to be had here).
// The player and the tests drive it: Boot loads scene 0 of the build settings, RunFrame runs one
// frame of simulated time. A frame advances Time by 1/60 s and runs, in this order: MonoBehaviour
// Start/Update, FairyGUI Timers, the SDK stand-ins' answers, tweens (FairyGUI GTween, then DOTween),
// transitions and Spine animations. Scene loads asked for during a frame are done at its end.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		// Set by each library's stand-in the first time it is used.
		internal static Action timersTick;
		internal static Action sdkTick;
		internal static Action gtweenTick;
		internal static Action tweenTick;
		internal static Action transitionTick;
		internal static Action spineTick;

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public static long frameCount { get; private set; }

		/// <summary>Clears the previous run (tests boot more than once) and loads scene 0.</summary>
		public static void Boot(IList<SceneSetup> buildSettings)
		{
			Reset();
			SceneManager.buildSettings = new List<SceneSetup>(buildSettings);
			SceneManager.LoadScene(0);
			SceneManager.ApplyPendingLoad();
		}

		public static event Action onReset;

		public static void Reset()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				b.SendDestroy();
			behaviours.Clear();
			Object.ClearAll();
			SceneManager.ResetState();
			Time.Reset();
			frameCount = 0;
			if (onReset != null)
				onReset();
		}

		public static void RunFrame()
		{
			frameCount++;
			Time.Advance(FrameTime);

			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || !b.isActiveAndEnabled)
					continue;
				b.SendStart();
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || !b.isActiveAndEnabled)
					continue;
				b.SendMessageIfAny("Update");
			}

			Run(timersTick);
			Run(sdkTick);
			Run(gtweenTick);
			Run(tweenTick);
			Run(transitionTick);
			Run(spineTick);

			SceneManager.ApplyPendingLoad();
		}

		public static void RunSeconds(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++)
				RunFrame();
		}

		/// <summary>Raises OnApplicationFocus / OnApplicationPause on every live behaviour.</summary>
		public static void SetFocus(bool focus)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				b.SendMessageIfAny("OnApplicationFocus", focus);
				b.SendMessageIfAny("OnApplicationPause", !focus);
			}
		}

		// As in Unity, an exception is logged and the frame goes on.
		static void Run(Action tick)
		{
			if (tick == null)
				return;
			try
			{
				tick();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}
	}

	/// <summary>One entry of the build settings: a scene and the GameObjects it starts with.</summary>
	public class SceneSetup
	{
		public string name;
		public List<KeyValuePair<string, Type[]>> objects = new List<KeyValuePair<string, Type[]>>();

		public SceneSetup(string name)
		{
			this.name = name;
		}

		public SceneSetup Add(string gameObjectName, params Type[] components)
		{
			objects.Add(new KeyValuePair<string, Type[]>(gameObjectName, components));
			return this;
		}
	}
}
