// Stand-in plumbing for the phone SDKs' asynchronous answers (the SDKs are not to be had here): the
// MoPub, Unity IAP, Facebook and GameHTTP stand-ins answer a call after the calling code has
// returned, at the SDK tick of the frame loop (right after FairyGUI's Timers), as the real SDKs
// answer later.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class SdkAnswers
	{
		static readonly List<Action> _pending = new List<Action>();

		static SdkAnswers()
		{
			Engine.sdkTick = Run;
			Engine.onReset += () => _pending.Clear();
		}

		internal static void Later(Action answer)
		{
			_pending.Add(answer);
		}

		static void Run()
		{
			if (_pending.Count == 0)
				return;
			Action[] due = _pending.ToArray();
			_pending.Clear();
			foreach (Action answer in due)
				answer();
		}
	}
}
