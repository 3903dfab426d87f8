// Stand-in for the Spine runtime (namespace Spine, 2.x API): skeleton, skeleton data and animation state that hold what is set, with no bones or drawing.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string Name { get; private set; }

        public Animation(string name)
        {
            Name = name;
        }
    }

    /// <summary>No skeleton files are read, so it holds no animations.</summary>
    public class SkeletonData
    {
        /// <summary>
        /// Always null in this stub, unlike the Spine runtime, which returns the skeleton's
        /// animation of that name.
        /// </summary>
        public Animation FindAnimation(string animationName)
        {
            return null;
        }
    }

    public class Skeleton
    {
        public float R = 1, G = 1, B = 1, A = 1;

        public SkeletonData Data { get; private set; }

        public Skeleton(SkeletonData data)
        {
            Data = data;
        }

        public void Update(float delta)
        {
        }

        public void UpdateWorldTransform()
        {
        }
    }

    public class AnimationStateData
    {
        private readonly Dictionary<string, float> mix = new Dictionary<string, float>();

        public SkeletonData SkeletonData { get; private set; }

        public AnimationStateData(SkeletonData skeletonData)
        {
            SkeletonData = skeletonData;
        }

        public void SetMix(string fromName, string toName, float duration)
        {
            mix[fromName + "\n" + toName] = duration;
        }
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        internal bool Loop;
    }

    /// <summary>
    /// One track a index. Animations have no length here, so at each Update a non-looping
    /// entry gives way to the next one queued by AddAnimation.
    /// </summary>
    public class AnimationState
    {
        private readonly Dictionary<int, TrackEntry> current = new Dictionary<int, TrackEntry>();
        private readonly Dictionary<int, Queue<TrackEntry>> queued = new Dictionary<int, Queue<TrackEntry>>();

        public AnimationStateData Data { get; private set; }

        public AnimationState(AnimationStateData data)
        {
            Data = data;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return current.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, new Animation(animationName), loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            queued.Remove(trackIndex);
            TrackEntry entry = new TrackEntry { Animation = animation, Loop = loop };
            current[trackIndex] = entry;
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = new TrackEntry { Animation = new Animation(animationName), Loop = loop };
            if (!current.ContainsKey(trackIndex))
            {
                current[trackIndex] = entry;
                return entry;
            }
            if (!queued.ContainsKey(trackIndex))
            {
                queued[trackIndex] = new Queue<TrackEntry>();
            }
            queued[trackIndex].Enqueue(entry);
            return entry;
        }

        /// <summary>
        /// Ignores delta: a queued entry replaces a non-looping current one on the next call,
        /// unlike Spine, which waits out the entry's delay and track time.
        /// </summary>
        public void Update(float delta)
        {
            foreach (KeyValuePair<int, Queue<TrackEntry>> pair in queued)
            {
                if (pair.Value.Count > 0 && !current[pair.Key].Loop)
                {
                    current[pair.Key] = pair.Value.Dequeue();
                }
            }
        }

        /// <summary>
        /// Poses nothing, unlike Spine, which applies the tracks' animations to the skeleton.
        /// </summary>
        public void Apply(Skeleton skeleton)
        {
        }
    }
}
