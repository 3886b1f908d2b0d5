// Stand-in for the Unity engine: Animation, Animator and ParticleSystem as play state over time (no motion).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        /// Length a clip gets when no art says otherwise.
        public static float DefaultLength = 1f;
        public float length { get; set; } = DefaultLength;
        public WrapMode wrapMode { get; set; }
        public float frameRate { get; set; } = 30f;
    }

    public class AnimationState
    {
        internal bool playing;
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public float weight { get; set; } = 1f;
        public int layer { get; set; }
        public bool enabled { get { return playing; } set { playing = value; } }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return length > 0 ? time / length : 1f; } set { time = value * length; } }
    }

    // The clips a model's animation would hold are not here: any name asked for gets a clip of DefaultLength.
    public class Animation : Behaviour, IEnumerable, ITick
    {
        [NonSerialized] Dictionary<string, AnimationState> states;
        [NonSerialized] readonly List<string> queued = new List<string>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        Dictionary<string, AnimationState> States { get { return states ?? (states = new Dictionary<string, AnimationState>()); } }
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!States.TryGetValue(name, out s))
                    States[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name }, wrapMode = wrapMode };
                return s;
            }
        }
        public int GetClipCount() { return States.Count; }
        public AnimationClip GetClip(string name) { return this[name].clip; }
        public void AddClip(AnimationClip clip, string newName) { this[newName].clip = clip; }
        public IEnumerator GetEnumerator() { return States.Values.ToList().GetEnumerator(); }

        public bool isPlaying { get { return States.Values.Any(s => s.playing); } }
        public bool IsPlaying(string name) { AnimationState s; return States.TryGetValue(name, out s) && s.playing; }

        string DefaultName { get { return clip != null ? clip.name : States.Keys.FirstOrDefault() ?? "default"; } }
        public bool Play() { return Play(DefaultName); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            foreach (AnimationState o in States.Values) if (o != s && o.layer == s.layer) o.playing = false;
            queued.Clear();
            s.playing = true;
            s.time = s.speed < 0 ? s.length : 0f;
            return true;
        }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength)
        {
            if (isPlaying) queued.Add(animation); else Play(animation);
            return this[animation];
        }
        public AnimationState PlayQueued(string animation) { return CrossFadeQueued(animation, 0f); }
        public void Stop() { foreach (AnimationState s in States.Values) { s.playing = false; s.time = 0f; } queued.Clear(); }
        public void Stop(string name) { AnimationState s; if (States.TryGetValue(name, out s)) { s.playing = false; s.time = 0f; } }
        public void Rewind() { foreach (AnimationState s in States.Values) s.time = 0f; }
        public void Rewind(string name) { this[name].time = 0f; }
        public void Sample() { }

        void ITick.Tick(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in States.Values.Where(x => x.playing).ToList())
            {
                s.time += dt * s.speed;
                WrapMode w = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
                bool ended = s.speed >= 0 ? s.time >= s.length : s.time <= 0;
                if (ended && (w == WrapMode.Once || w == WrapMode.Default || w == WrapMode.Clamp)) { s.playing = false; s.time = 0f; }
            }
            if (!isPlaying && queued.Count > 0) { string next = queued[0]; queued.RemoveAt(0); var rest = queued.ToList(); Play(next); queued.AddRange(rest); }
        }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public string currentState { get; private set; }
        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void CrossFade(string stateName, float transitionDuration) { currentState = stateName; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
        public void SetTrigger(string name) { parameters[name] = true; }
    }

    // Play state only: particles are counted, not simulated.
    public class ParticleSystem : Component, ITick
    {
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public float playbackSpeed { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public int particleCount { get; private set; }
        public bool enableEmission { get; set; } = true;
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; time = 0f; }
        public void Pause() { isPlaying = false; }
        public void Clear() { particleCount = 0; }
        public void Emit(int count) { particleCount += count; }
        void ITick.Tick(float dt)
        {
            if (!isPlaying) return;
            time += dt * playbackSpeed;
            if (time >= duration) { if (loop) time %= duration; else Stop(); }
        }
    }
}
