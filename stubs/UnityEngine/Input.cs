// Stand-in for Unity's Input, Screen, Camera and Time (UnityEngine): fed by the host one frame at a time; not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, Mouse0 = 323, Mouse1, Mouse2
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly List<Touch> _nextTouches = new List<Touch>();
        static readonly HashSet<KeyCode> _nextKeys = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>();
        static Touch[] _touches = new Touch[0];
        static bool _nextDown, _nextUp, _mouseDown, _mouseUp;
        static Vector3 _nextMouse;

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
        /// <summary>
        /// Only button 0 ever reports a press or release in this stub, so buttons 1 and 2 always
        /// give false. Unity reports all three buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && _mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && _mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return _down.Contains(key); }

        // A touch of the first finger also moves the mouse and presses or releases its button, as on a phone.
        internal static void AddTouch(float x, float y, TouchPhase phase)
        {
            int id = _nextTouches.Count;
            var pos = new Vector2(x, y);
            _nextTouches.Add(new Touch { position = pos, phase = phase });
            if (id != 0) return;
            _nextMouse = pos;
            if (phase == TouchPhase.Began) _nextDown = true;
            if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) _nextUp = true;
        }
        internal static void AddMouse(bool down, float x, float y)
        {
            _nextMouse = new Vector3(x, y, 0f);
            if (down) _nextDown = true; else _nextUp = true;
        }
        internal static void AddKey(KeyCode key) { _nextKeys.Add(key); }

        internal static void BeginFrame()
        {
            _touches = _nextTouches.ToArray();
            _nextTouches.Clear();
            mousePosition = _nextMouse;
            _mouseDown = _nextDown; _mouseUp = _nextUp;
            _nextDown = _nextUp = false;
            _down.Clear(); _down.UnionWith(_nextKeys);
            _nextKeys.Clear();
        }
        internal static void EndFrame()
        {
            _touches = new Touch[0];
            _mouseDown = _mouseUp = false;
            _down.Clear();
        }
        internal static void ResetAll()
        {
            _nextTouches.Clear(); _nextKeys.Clear(); _down.Clear();
            _touches = new Touch[0];
            _nextDown = _nextUp = _mouseDown = _mouseUp = false;
            _nextMouse = Vector3.zero; mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get { return Engine._screenW; } }
        public static int height { get { return Engine._screenH; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (var c in Engine._cameras)
                    if (!c._destroyed && c._gameObject._inScene && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public float aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

        // One plain orthographic mapping: the screen's centre is the camera's x,y; orthographicSize is half the screen's height.
        float UnitsPerPixel { get { return Screen.height == 0 ? 0f : 2f * orthographicSize / Screen.height; } }
        /// <summary>
        /// The camera's rotation is ignored and the mapping is always orthographic. Unity's
        /// ScreenToWorldPoint applies the camera's rotation and uses a perspective projection when
        /// the camera is not orthographic.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float u = UnitsPerPixel;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * u, c.y + (p.y - Screen.height / 2f) * u, c.z + p.z);
        }
        /// <summary>
        /// The ray always points along world +z and starts at the camera's own z. In Unity the ray
        /// follows the camera's facing and starts on the near clip plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            var w = ScreenToWorldPoint(new Vector3(p.x, p.y, 0f));
            return new Ray(w, Vector3.forward);
        }
    }

    public static class Time
    {
        internal const float Frame = 1f / 30f;
        internal static double _time;
        static int _frames;
        static float _timeScale = 1f;

        public static float timeScale { get { return _timeScale; } set { _timeScale = value < 0f ? 0f : value; } }
        /// <summary>
        /// Each frame is a fixed 1/30 s, scaled by timeScale, so 1.5 gives 0.05. Unity measures the
        /// real time between frames instead.
        /// </summary>
        public static float deltaTime { get { return Frame * _timeScale; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get { return Frame; } }
        public static int frameCount { get { return _frames; } }

        internal static void BeginFrame() { _frames++; _time += (double)Frame * _timeScale; }
        internal static void ResetAll() { _time = 0; _frames = 0; _timeScale = 1f; }
    }
}
