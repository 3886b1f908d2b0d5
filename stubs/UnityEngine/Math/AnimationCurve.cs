// Stand-in for the Unity engine: AnimationCurve and Keyframe (cubic Hermite between keys).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }

        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
    }

    public class AnimationCurve
    {
        readonly List<Keyframe> keyList = new List<Keyframe>();

        /// <summary>Adds the key in time order; -1 when a key already sits at that time.</summary>
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < keyList.Count && keyList[i].time < key.time) i++;
            if (i < keyList.Count && keyList[i].time == key.time) return -1;
            keyList.Insert(i, key);
            return i;
        }

        /// <summary>The curve's value at time; before the first or after the last key it holds that key's value.</summary>
        public float Evaluate(float time)
        {
            if (keyList.Count == 0) return 0f;
            if (time <= keyList[0].time) return keyList[0].value;
            for (int i = 1; i < keyList.Count; i++)
            {
                Keyframe k0 = keyList[i - 1], k1 = keyList[i];
                if (time > k1.time) continue;
                float dt = k1.time - k0.time, s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
                return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * k0.outTangent * dt
                     + (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * k1.inTangent * dt;
            }
            return keyList[keyList.Count - 1].value;
        }
    }
}
