// Stand-in for spine-unity's SkeletonDataAsset and SkeletonAnimation, with the studio's own members on
// SkeletonAnimation (graph, wrapper, meshRenderer, setAnimation, runRemoveActionByAnimation, ...)
// (Spine is not to be had here). The skeleton data is a placeholder JSON file that lists only
// animation names, durations and events:
// { "animations": { "atk": { "duration": 0.8, "events": [ { "name": "impact", "time": 0.4 } ] } } }
// Skeletons play on the frame clock (Engine.spineTick).
using System.Collections.Generic;
using System.Text.Json;
using FairyGUI;
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset : Object
	{
		public TextAsset skeletonJSON;

		SkeletonData _data;

		public SkeletonData GetSkeletonData(bool quiet)
		{
			if (_data != null)
				return _data;
			_data = new SkeletonData();
			_data.name = name;
			using (JsonDocument doc = JsonDocument.Parse(skeletonJSON.text))
			{
				JsonElement animations;
				if (!doc.RootElement.TryGetProperty("animations", out animations))
					return _data;
				foreach (JsonProperty p in animations.EnumerateObject())
				{
					JsonElement value;
					float duration = p.Value.TryGetProperty("duration", out value) ? value.GetSingle() : 1f;
					Animation animation = new Animation(p.Name, duration);
					if (p.Value.TryGetProperty("events", out value))
					{
						foreach (JsonElement e in value.EnumerateArray())
							animation.events.Add(new Event(e.GetProperty("time").GetSingle(), new EventData(e.GetProperty("name").GetString())));
						animation.events.Sort((a, b) => a.Time.CompareTo(b.Time));
					}
					_data.animations.Add(animation);
				}
			}
			return _data;
		}
	}

	public class SkeletonAnimation : MonoBehaviour
	{
		static readonly List<SkeletonAnimation> _live = new List<SkeletonAnimation>();

		static SkeletonAnimation()
		{
			Engine.spineTick = Tick;
			Engine.onReset += delegate()
			{
				_live.Clear();
			};
		}

		public AnimationState state;
		public Skeleton skeleton;

		// The studio's own members: the FairyGUI graph that shows the skeleton, the GoWrapper set on
		// it, and the GameObject's renderer. The studio's factory (SkeletonAnimation_Init) sets them.
		public GGraph graph;
		public GoWrapper wrapper;
		public MeshRenderer meshRenderer;

		SkeletonData _data;
		TrackEntry _removeEntry;
		bool _removeDispose;

		public static SkeletonAnimation NewSkeletonAnimationGameObject(SkeletonDataAsset skeletonDataAsset)
		{
			SkeletonData data = skeletonDataAsset.GetSkeletonData(false);
			GameObject go = new GameObject(data.name, typeof(MeshRenderer), typeof(SkeletonAnimation));
			SkeletonAnimation sa = go.GetComponent<SkeletonAnimation>();
			sa._data = data;
			sa.skeleton = new Skeleton();
			sa.state = new AnimationState();
			_live.Add(sa);
			return sa;
		}

		static void Tick()
		{
			float dt = Time.deltaTime;
			foreach (SkeletonAnimation sa in _live.ToArray())
			{
				// A skeleton dies with its graph, as the GoWrapper that holds it destroys its GameObject.
				if (sa != null && sa.graph != null && sa.graph.isDisposed)
					Destroy(sa.gameObject);
				if (sa == null)
				{
					_live.Remove(sa);
					continue;
				}
				sa.state.Update(dt);
				if (sa._removeEntry != null && sa._removeEntry.finished)
					sa.RemoveGraph();
			}
		}

		/// <summary>Plays the animation on the track and returns its duration. The mix time is not used.</summary>
		public float setAnimation(string name, bool loop, int trackIndex = 0, float mix = 0f)
		{
			return state.SetAnimation(trackIndex, _data.FindAnimation(name), loop).Animation.Duration;
		}

		/// <summary>
		/// Plays the animation once on track 0 and returns its duration; when it ends the graph is
		/// removed from its parent and, with dispose, disposed together with the skeleton.
		/// </summary>
		public float runRemoveActionByAnimation(string name, bool dispose = true)
		{
			_removeEntry = state.SetAnimation(0, _data.FindAnimation(name), false);
			_removeDispose = dispose;
			return _removeEntry.Animation.Duration;
		}

		/// <summary>Starts the animation on the track after the delay.</summary>
		public TrackEntry setAnimationForTrack(int trackIndex, string name, bool loop, float delay)
		{
			TrackEntry entry = state.SetAnimation(trackIndex, _data.FindAnimation(name), loop);
			entry.trackTime = -delay;
			return entry;
		}

		public void clearTrack(int trackIndex)
		{
			state.ClearTrack(trackIndex);
		}

		public Bone getBoneByName(string name)
		{
			return skeleton.FindBone(name);
		}

		/// <summary>The bone's position in the space of the graph's parent.</summary>
		public Vector3 getBonePosition(GObject graph, Bone bone)
		{
			return new Vector3(graph.x + bone.WorldX, graph.y + bone.WorldY, 0f);
		}

		void RemoveGraph()
		{
			_removeEntry = null;
			if (graph != null)
			{
				graph.RemoveFromParent();
				if (_removeDispose)
					graph.Dispose();
			}
			if (_removeDispose)
				Destroy(gameObject);
		}
	}
}
