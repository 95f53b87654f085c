using DG.Tweening;

namespace FairyGUI
{
	/// <summary>
	/// DOTween sequences tied to a FairyGUI object, so that stopAllActions can stop every sequence
	/// that runs on it.
	/// </summary>
	public static class FairyGUIAction
	{
		/// <summary>
		/// A new sequence targeting the object. It starts on the next frame. autoKill is accepted
		/// for the callers; a finished sequence is always dropped here.
		/// </summary>
		public static Sequence CreateSequence(GObject target, bool autoKill = false)
		{
			return DOTween.Sequence().SetTarget(target);
		}

		/// <summary>
		/// Kills the object's running sequences; with complete they first jump to their end and
		/// call their callbacks.
		/// </summary>
		public static void stopAllActions(GObject target, bool complete = false)
		{
			DOTween.Kill(target, complete);
		}
	}
}
