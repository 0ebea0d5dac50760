// Stand-in for what Unity plays and shows (audio, animation, particles, renderers, GUI, gizmos, movies, Debug, Resources): said, not played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, mute;
        [NonSerialized] bool _playing, _paused;
        [NonSerialized] AudioClip _current;

        /// <summary>
        /// Nothing ends here: a clip that does not loop stays playing until Stop or Pause, whereas
        /// in Unity isPlaying turns false once the clip reaches its end.
        /// </summary>
        public bool isPlaying { get { return _playing && !_paused; } }
        public void Play()
        {
            // Unlike Unity, where Play restarts a clip that is already playing, a second Play of
            // the playing clip does nothing here.
            if (clip == null || !Playable() || (isPlaying && (object)_current == clip)) return;
            _playing = true; _paused = false; _current = clip;
            Tell("play " + clip.name + (loop ? " (loop)" : ""));
        }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) Debug.LogError("PlayOneShot was called with a null AudioClip.");
            else if (Playable()) Tell("play " + clip.name);
        }
        public void Stop() { if (!_playing) return; _playing = _paused = false; Tell("stop " + ClipName(_current)); }
        public void Pause() { if (!isPlaying) return; _paused = true; Tell("pause " + ClipName(_current)); }

        bool Playable()
        {
            if (isActiveAndEnabled) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }
        static string ClipName(AudioClip c) { return c == null ? "(no clip)" : c.name; }
        void Tell(string what) { Engine.Say("[audio] " + Path + " " + what + (mute || volume <= 0f ? " (muted)" : "")); }
    }

    public struct AnimatorStateInfo
    {
        readonly string _name;
        internal AnimatorStateInfo(string name) { _name = name; }
        public bool IsName(string name) { return _name == name || (_name != null && name.EndsWith("." + _name)); }
    }

    public class Animator : Behaviour
    {
        [NonSerialized] string _state = "";

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName, "play", !float.IsNegativeInfinity(normalizedTime)); }
        public void CrossFade(string stateName, float transitionDuration) { Enter(stateName, "crossfade", false); }
        /// <summary>
        /// The layer index is ignored, as it is in Play: every layer reports the one state entered
        /// last, where Unity reports the state of the layer asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(_state); }

        // Replaying the state already playing does nothing unless a time is given, as in Unity.
        void Enter(string state, string how, bool restart)
        {
            if (state == _state && !restart) return;
            _state = state;
            Engine.Say("[anim] " + Path + " " + how + " " + state);
        }
    }

    public class ParticleSystem : Component
    {
        static readonly string[] Words = { "stop", "play", "pause" };
        public bool enableEmission = true;
        [NonSerialized] int _state;

        public bool isPlaying { get { return _state == 1; } }
        public void Play() { Set(true, 1); }
        public void Stop() { Set(true, 0); }
        public void Pause() { Set(true, 2); }

        void Set(bool withChildren, int to)
        {
            foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
            {
                int next = to == 2 && p._state == 0 ? 0 : to;
                if (p._state != next && p == this) Engine.Say("[fx] " + Path + " " + Words[next]);
                p._state = next;
            }
        }
    }

    public class Material : Object { }

    public class Renderer : Behaviour
    {
        int _sortingOrder;
        public int sortingOrder
        {
            get { return _sortingOrder; }
            set { if (_sortingOrder != value) Engine.Say("[render] " + Path + " sortingOrder " + value); _sortingOrder = value; }
        }
    }


    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class GUIStyleState { public Color textColor = Color.black; }
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        static readonly Dictionary<string, string> _shown = new Dictionary<string, string>();
        // OnGUI runs every frame: a label is said only when its text changes.
        public static void Label(Rect position, string text, GUIStyle style)
        {
            string key = position.ToString();
            if (_shown.TryGetValue(key, out var old) && old == text) return;
            _shown[key] = text;
            Engine.Say("[gui] " + text);
        }
        internal static void ResetLabels() { _shown.Clear(); }
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { Engine.Say("[gizmo] WireCube " + center + " " + size); }
        public static void DrawCube(Vector3 center, Vector3 size) { Engine.Say("[gizmo] Cube " + center + " " + size); }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Engine.Say("[movie] " + path);
            return true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Say("[log] " + Text(message)); }
        public static void LogWarning(object message) { Engine.Say("[warning] " + Text(message)); }
        public static void LogError(object message) { Engine.Say("[error] " + Text(message)); }
        static string Text(object m) { return m == null ? "Null" : m.ToString(); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Engine.Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Engine.Load(path, typeof(T)); }
    }
}
