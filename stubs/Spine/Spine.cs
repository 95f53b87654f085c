// Stand-in for the Spine runtime's Animation, Event, EventData, Bone, Skeleton, SkeletonData, TrackEntry
// and AnimationState (Spine is not to be had here). An animation is only a name, a duration and the
// events it raises; AnimationState plays them on the frame clock (driven by SkeletonAnimation).
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class Animation
	{
		internal readonly List<Event> events = new List<Event>();

		public string Name { get; private set; }
		public float Duration { get; private set; }

		internal Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}
	}

	public class EventData
	{
		public string Name { get; private set; }

		internal EventData(string name)
		{
			Name = name;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class Event
	{
		public EventData Data { get; private set; }
		public float Time { get; private set; }

		internal Event(float time, EventData data)
		{
			Time = time;
			Data = data;
		}

		public override string ToString()
		{
			return Data.Name;
		}
	}

	/// <summary>Bones have no art here: every bone sits at the skeleton's origin.</summary>
	public class Bone
	{
		public float WorldX { get; }
		public float WorldY { get; }
	}

	public class Skeleton
	{
		readonly Dictionary<string, Bone> _bones = new Dictionary<string, Bone>();

		public float A { get; set; } = 1f;

		internal Bone FindBone(string boneName)
		{
			Bone bone;
			if (!_bones.TryGetValue(boneName, out bone))
			{
				bone = new Bone();
				_bones[boneName] = bone;
			}
			return bone;
		}
	}

	public class SkeletonData
	{
		internal string name;
		internal readonly List<Animation> animations = new List<Animation>();

		/// <summary>An animation that the placeholder does not list lasts 1 s (and is logged).</summary>
		internal Animation FindAnimation(string animationName)
		{
			foreach (Animation a in animations)
			{
				if (a.Name == animationName)
					return a;
			}
			Debug.Log("Spine: " + name + " has no animation \"" + animationName + "\"; it lasts 1 s");
			Animation made = new Animation(animationName, 1f);
			animations.Add(made);
			return made;
		}
	}

	public class TrackEntry
	{
		internal bool loop;
		internal float trackTime;
		internal int nextEvent;
		internal bool finished;

		public Animation Animation { get; internal set; }
		public float Alpha { get; set; } = 1f;
	}

	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);
		public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

		readonly List<TrackEntry> _tracks = new List<TrackEntry>();

		public event TrackEntryEventDelegate Event;
		public event TrackEntryDelegate Complete;

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < _tracks.Count ? _tracks[trackIndex] : null;
		}

		internal TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
		{
			while (_tracks.Count <= trackIndex)
				_tracks.Add(null);
			TrackEntry entry = new TrackEntry { Animation = animation, loop = loop };
			_tracks[trackIndex] = entry;
			return entry;
		}

		internal void ClearTrack(int trackIndex)
		{
			if (trackIndex < _tracks.Count)
				_tracks[trackIndex] = null;
		}

		/// <summary>
		/// Advances every track: events fire when the play time passes them, Complete at the end
		/// of each loop; a track that does not loop then stops (it stays current, on its last pose).
		/// </summary>
		internal void Update(float delta)
		{
			for (int i = 0; i < _tracks.Count; i++)
			{
				TrackEntry entry = _tracks[i];
				if (entry == null || entry.finished)
					continue;
				entry.trackTime += delta;
				List<Event> events = entry.Animation.events;
				float duration = entry.Animation.Duration;
				while (entry.trackTime >= 0 && _tracks[i] == entry)
				{
					while (entry.nextEvent < events.Count && events[entry.nextEvent].Time <= entry.trackTime && _tracks[i] == entry)
					{
						Event e = events[entry.nextEvent];
						entry.nextEvent++;
						if (Event != null)
							Event(entry, e);
					}
					if (entry.trackTime < duration || _tracks[i] != entry)
						break;
					if (Complete != null)
						Complete(entry);
					if (!entry.loop)
					{
						entry.finished = true;
						break;
					}
					entry.trackTime -= duration;
					entry.nextEvent = 0;
					if (duration <= 0)
						break;
				}
			}
		}
	}
}
