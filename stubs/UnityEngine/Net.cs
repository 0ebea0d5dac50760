// Stand-in for Unity's WWW, Caching, AssetBundle and Hash128 (UnityEngine): file:// addresses read from disk over a few frames; not the engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Hash128 : IEquatable<Hash128>
    {
        readonly string _hex;
        Hash128(string hex) { _hex = hex; }
        public static Hash128 Parse(string hashString) { return new Hash128((hashString ?? "").Trim().ToLowerInvariant()); }
        public bool Equals(Hash128 o) { return ToString() == o.ToString(); }
        public override bool Equals(object o) { return o is Hash128 h && Equals(h); }
        public override int GetHashCode() { return ToString().GetHashCode(); }
        public override string ToString() { return string.IsNullOrEmpty(_hex) ? "00000000000000000000000000000000" : _hex; }
    }

    public static class Caching
    {
        static readonly HashSet<string> _cached = new HashSet<string>();
        // Unity keys the cache by the bundle's file name, so "scenesm2m3" matches ".../scenesm2m3".
        public static bool IsVersionCached(string url, Hash128 hash) { return _cached.Contains(NameOf(url) + "#" + hash); }
        public static bool CleanCache() { _cached.Clear(); Engine.Say("[cache] clean"); return true; }
        internal static void Add(string url, Hash128 hash) { _cached.Add(NameOf(url) + "#" + hash); }
        internal static string NameOf(string url)
        {
            int q = url.IndexOf('?');
            if (q >= 0) url = url.Substring(0, q);
            return url.Substring(url.LastIndexOf('/') + 1);
        }
    }

    public class AssetBundle : Object
    {
        internal static readonly System.Collections.Generic.List<AssetBundle> _loaded = new System.Collections.Generic.List<AssetBundle>();
        internal AssetBundle(string name) { this.name = name; _loaded.Add(this); }
        internal static void UnloadAll() { foreach (var b in _loaded) b._destroyed = true; _loaded.Clear(); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// A request is done a fixed count of frames after it was made, one if the version is
        /// cached, not after the real read or download as in Unity.
        /// </summary>
        const int Frames = 4;
        readonly string _url;
        readonly bool _cache;
        readonly Hash128 _hash;
        readonly int _start, _frames;
        bool _resolved;
        string _error;
        AssetBundle _bundle;

        WWW(string url, bool cache, Hash128 hash)
        {
            _url = url; _cache = cache; _hash = hash;
            _start = Time.frameCount;
            _frames = cache && Caching.IsVersionCached(url, hash) ? 1 : Frames;
        }
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash) { return new WWW(url, true, hash); }

        public bool isDone { get { if (Time.frameCount - _start < _frames) return false; Resolve(); return true; } }
        public float progress { get { return isDone ? 1f : Mathf.Clamp01((Time.frameCount - _start) / (float)_frames); } }
        public string error { get { return isDone ? _error : null; } }
        public AssetBundle assetBundle { get { return isDone ? _bundle : null; } }
        public override bool keepWaiting { get { return !isDone; } }
        /// <summary>
        /// Does nothing here; in Unity it ends the request and frees what it holds.
        /// </summary>
        public void Dispose() { }

        void Resolve()
        {
            if (_resolved) return;
            _resolved = true;
            string name = Caching.NameOf(_url);
            if (_cache && Caching.IsVersionCached(_url, _hash))
            {
                _bundle = new AssetBundle(name);
                Engine.Say("[www] " + _url + " -> cached");
                return;
            }
            if (!_url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) _error = "Cannot connect to destination host";
            else
            {
                string path = Uri.UnescapeDataString(_url.Substring(7));
                if (!File.Exists(path)) _error = "Couldn't open file " + path;
                else
                {
                    _bundle = new AssetBundle(name);
                    if (_cache) Caching.Add(_url, _hash);
                }
            }
            Engine.Say("[www] " + _url + " -> " + (_error ?? "ok"));
        }
    }
}
