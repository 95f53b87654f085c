// Stand-in for DOTween's TweenSettingsExtensions (DOTween is not to be had here).
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			s.Add(t, null, t.duration);
			return s;
		}

		public static Sequence AppendInterval(this Sequence s, float interval)
		{
			s.Add(null, null, interval);
			return s;
		}

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
		{
			s.Add(null, callback, 0);
			return s;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}

		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onUpdate = action;
			return t;
		}

		/// <summary>
		/// DOTween turns 0 into 1 and anything below -1 into -1; this stub stores loops as given.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			t.loops = loops;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T SetTarget<T>(this T t, object target) where T : Tween
		{
			t.target = target;
			return t;
		}
	}
}
