using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// DOTween shortcuts on a GObject. Each tween changes one property of the object over the
	/// duration and is meant to be appended to a sequence made by CreateSequence.
	/// </summary>
	public static class GObjectConvert
	{
		public static Sequence CreateSequence(this GObject target)
		{
			return FairyGUIAction.CreateSequence(target);
		}

		public static Tweener DoTweenScale(this GObject target, Vector2 endValue, float duration)
		{
			return DOTween.To(() => target.scale, value => target.scale = value, endValue, duration);
		}

		public static Tweener DoTweenFade(this GObject target, float endValue, float duration)
		{
			return DOTween.To(() => target.alpha, value => target.alpha = value, endValue, duration);
		}

		/// <summary>Moves the object's xy; with snapping the position is kept on whole pixels.</summary>
		public static Tweener DoTweenMove(this GObject target, Vector2 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.xy, value =>
			{
				if (snapping)
				{
					value = new Vector2(Mathf.Round(value.x), Mathf.Round(value.y));
				}
				target.xy = value;
			}, endValue, duration);
		}

		/// <summary>Turns the object to the angle; with snapping the angle is kept on whole degrees.</summary>
		public static Tweener DoTweenRotate(this GObject target, float endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.rotation, value => target.rotation = snapping ? Mathf.Round(value) : value, endValue, duration);
		}
	}
}
