// Stand-in for the Spine runtime (Spine, Spine.Unity): skeleton data with named animations, and an animation state whose tracks play them over time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public string Name { get; }
        public float Duration { get; }
    }

    public class SkeletonData
    {
        // Length given to an animation that the data does not declare.
        public const float DefaultDuration = 1f;

        public List<Animation> Animations { get; } = new List<Animation>();

        public Animation FindAnimation(string name)
        {
            // An unknown name gives a new one-second animation that is added to the data, unlike
            // Spine, where FindAnimation returns null and SetAnimation throws for a name that is
            // not found.
            var a = Animations.Find(x => x.Name == name);
            if (a == null) Animations.Add(a = new Animation(name, DefaultDuration));
            return a;
        }
    }

    public class Skeleton { }
    public class AtlasPage { }

    public class TrackEntry
    {
        internal TrackEntry Next;
        public Animation Animation { get; internal set; }
        public bool Loop { get; internal set; }
        public float Delay { get; internal set; }
        public float TrackTime { get; set; }
    }

    public class AnimationState
    {
        readonly SkeletonData _data;
        readonly List<TrackEntry> _tracks = new List<TrackEntry>();

        public AnimationState(SkeletonData data) { _data = data; }

        public TrackEntry GetCurrent(int track) => track < _tracks.Count ? _tracks[track] : null;

        public TrackEntry SetAnimation(int track, string name, bool loop)
        {
            while (_tracks.Count <= track) _tracks.Add(null);
            var e = NewEntry(name, loop);
            _tracks[track] = e;
            return e;
        }

        // Queued after the track's last entry: with delay > 0 it starts that many seconds after the last entry starts,
        // otherwise when the last entry ends (a looping one: the end of the pass it is playing) plus delay.
        public TrackEntry AddAnimation(int track, string name, bool loop, float delay)
        {
            var last = GetCurrent(track);
            if (last == null) return SetAnimation(track, name, loop);
            while (last.Next != null) last = last.Next;
            var e = NewEntry(name, loop);
            float d = last.Animation.Duration, end = d;
            if (last.Loop && d > 0) while (end <= last.TrackTime) end += d;
            e.Delay = delay > 0 ? delay : end + delay;
            last.Next = e;
            return e;
        }

        public void Update(float delta)
        {
            for (int i = 0; i < _tracks.Count; i++)
            {
                var e = _tracks[i];
                if (e == null) continue;
                e.TrackTime += delta;
                var next = e.Next;
                if (next != null && e.TrackTime >= next.Delay)
                {
                    next.TrackTime = e.TrackTime - next.Delay;
                    _tracks[i] = next;
                }
            }
        }

        TrackEntry NewEntry(string name, bool loop) =>
            new TrackEntry { Animation = _data.FindAnimation(name), Loop = loop };
    }
}

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        SkeletonData _data;
        /// <summary>
        /// Always returns the same empty data, which gains an animation only when FindAnimation is
        /// asked for that name. The real asset reads its data from its skeleton and atlas files.
        /// </summary>
        public SkeletonData GetSkeletonData(bool quiet) => _data ??= new SkeletonData();
    }

    // Plays its state's tracks in game time.
    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        AnimationState _state;

        public AnimationState state => _state ??= new AnimationState(skeletonDataAsset ? skeletonDataAsset.GetSkeletonData(false) : new SkeletonData());

        void Update() => state.Update(Time.deltaTime);
    }

    public class SkeletonUtility : MonoBehaviour
    {
        readonly List<SkeletonUtilityConstraint> _constraints = new List<SkeletonUtilityConstraint>();

        public void RegisterConstraint(SkeletonUtilityConstraint c) => _constraints.Add(c);
        public void UnregisterConstraint(SkeletonUtilityConstraint c) => _constraints.Remove(c);

        void LateUpdate()
        {
            foreach (var c in _constraints.ToArray()) c.DoUpdate();
        }
    }

    public class SkeletonUtilityBone : MonoBehaviour { }
}
