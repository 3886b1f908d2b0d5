// Stand-in for the Unity engine: Animation, Animator and ParticleSystem as play state over time (no motion).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        /// Length a clip gets when no art says otherwise (host setting).
        public static float DefaultLength = 1f;
        internal float length = DefaultLength;
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState
    {
        internal bool playing;
        internal AnimationClip clip;
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip.length; } }
    }

    // The clips a model's animation would hold are not here: any name asked for gets a clip of DefaultLength.
    public class Animation : Behaviour, ITick
    {
        [NonSerialized] Dictionary<string, AnimationState> states;
        [NonSerialized] readonly List<string> queued = new List<string>();
        public WrapMode wrapMode { get; set; }

        Dictionary<string, AnimationState> States { get { return states ?? (states = new Dictionary<string, AnimationState>()); } }
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!States.TryGetValue(name, out s))
                    States[name] = s = new AnimationState { clip = new AnimationClip { name = name }, wrapMode = wrapMode };
                return s;
            }
        }
        public AnimationClip GetClip(string name) { return this[name].clip; }

        public bool isPlaying { get { return States.Values.Any(s => s.playing); } }
        public bool IsPlaying(string name) { AnimationState s; return States.TryGetValue(name, out s) && s.playing; }

        /// <summary>
        /// With no name, this stub plays the first state it has created, or one named default;
        /// Unity plays the component's default clip.
        /// </summary>
        public bool Play() { return Play(States.Keys.FirstOrDefault() ?? "default"); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            foreach (AnimationState o in States.Values) if (o != s && o.layer == s.layer) o.playing = false;
            queued.Clear();
            s.playing = true;
            s.time = s.speed < 0 ? s.length : 0f;
            return true;
        }
        /// <summary>
        /// Switches at once and ignores fadeLength, whereas Unity blends the new clip in over
        /// fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength)
        {
            if (isPlaying) queued.Add(animation); else Play(animation);
            return this[animation];
        }
        public void Stop() { foreach (AnimationState s in States.Values) { s.playing = false; s.time = 0f; } queued.Clear(); }
        public void Rewind() { foreach (AnimationState s in States.Values) s.time = 0f; }

        void ITick.Tick(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in States.Values.Where(x => x.playing).ToList())
            {
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
                bool ended = s.speed >= 0 ? s.time >= s.length : s.time <= 0;
                if (ended && (w == WrapMode.Once || w == WrapMode.Default)) { s.playing = false; s.time = 0f; }
            }
            if (!isPlaying && queued.Count > 0) { var rest = queued.Skip(1).ToList(); Play(queued[0]); queued.AddRange(rest); }
        }
    }

    public class Animator : Behaviour
    {
        internal string state;
        public void Play(string stateName) { state = stateName; }
    }

    // Play state only: particles are not simulated.
    public class ParticleSystem : Component, ITick
    {
        public float duration { get; set; } = 5f;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; time = 0f; }
        public void Emit(int count) { }
        void ITick.Tick(float dt)
        {
            // Time always wraps at duration, so play never ends on its own. In Unity, a system
            // with looping off stops after its duration.
            if (isPlaying && (time += dt) >= duration) time %= duration;
        }
    }
}
