// The host's building kit: makes the scene objects, the InformationContainer and the blank placeholders of the art and sound.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Kit
{
    /// <summary>
    /// A file URL to the Bundles folder under the directory Root finds. It ends in a slash so
    /// bundle names can be appended, and it is computed once, when the class is first used.
    /// </summary>
    public static string BundlesUrl = "file://" + Path.Combine(Root(), "example", "Bundles") + "/";
    /// <summary>
    /// Maps each path to its object for the scene being built. InformationContainer empties it, so
    /// each builder starts from new objects.
    /// </summary>
    static readonly Dictionary<string, GameObject> _made = new Dictionary<string, GameObject>();
    /// <summary>
    /// Maps each path to its loaded asset. Unlike _made it is never cleared, so every scene that
    /// loads a path shares the same asset.
    /// </summary>
    static readonly Dictionary<string, UnityEngine.Object> _assets = new Dictionary<string, UnityEngine.Object>();

    static string Root()
    {
        // Walks up from the application's base directory, parent by parent, and returns the first
        // directory that contains example/Bundles. If no ancestor has it, the current working
        // directory is used.
        for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            if (Directory.Exists(Path.Combine(d.FullName, "example", "Bundles"))) return d.FullName;
        return Directory.GetCurrentDirectory();
    }

    /// <summary>
    /// Returns the object at a slash-separated path, making it and any missing ancestors. For "UI
    /// Root/HUD/LabelScore", the object is named "LabelScore" and parented to Go("UI Root/HUD"),
    /// which recurses down to the root "UI Root". A cached entry whose object was destroyed is
    /// rebuilt. Passing false deactivates; passing true never reactivates an existing object.
    /// </summary>
    public static GameObject Go(string path, bool active = true)
    {
        GameObject go;
        if (_made.TryGetValue(path, out go) && go != null)
        {
            if (!active) go.SetActive(false);
            return go;
        }
        int cut = path.LastIndexOf('/');
        go = new GameObject(path.Substring(cut + 1));
        if (cut > 0) go.transform.SetParent(Go(path.Substring(0, cut)).transform, false);
        _made[path] = go;
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(string path) where T : Component
    {
        var go = Go(path);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static UILabel Label(string path, string text = "")
    {
        var l = Add<UILabel>(path);
        l.text = text;
        return l;
    }

    public static UISprite Sprite(string path, string spriteName = "")
    {
        var s = Add<UISprite>(path);
        s.spriteName = spriteName;
        return s;
    }

    public static UIButton Button(string path, string spriteName = "")
    {
        // The sprite, the collider and the UIButton share one object, and the button's normal
        // sprite has the same name as the sprite.
        Sprite(path, spriteName);
        Add<BoxCollider>(path);
        var b = Add<UIButton>(path);
        b.normalSprite = spriteName;
        return b;
    }

    public static BoxCollider Box(string path, Vector3 pos, Vector3 size, string tag = "Untagged", bool trigger = false)
    {
        var b = Add<BoxCollider>(path);
        b.transform.position = pos;
        b.size = size;
        b.isTrigger = trigger;
        b.gameObject.tag = tag;
        return b;
    }

    // An NGUI tween as scenes hold them: disabled until a script enables it, the object at its start.
    public static TweenScale ScaleTween(string path, Vector3 from, Vector3 to, float duration)
    {
        var t = Add<TweenScale>(path);
        t.from = from;
        t.to = to;
        t.duration = duration;
        t.enabled = false;
        t.transform.localScale = from;
        return t;
    }

    public static TweenAlpha AlphaTween(string path, float from, float to, float duration)
    {
        // Unlike ScaleTween, this leaves the widget's alpha as it is, so callers set the start
        // alpha themselves.
        var t = Add<TweenAlpha>(path);
        t.from = from;
        t.to = to;
        t.duration = duration;
        t.enabled = false;
        return t;
    }

    public static void Camera()
    {
        var cam = Add<UnityEngine.Camera>("Main Camera");
        // The MainCamera tag lets Camera.main find this camera. At z = -10 it faces objects placed
        // at z = 0.
        cam.gameObject.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
    }

    // Called first by every builder: a new scene's objects are made from here on.
    public static void InformationContainer()
    {
        _made.Clear();
        // A container kept from an earlier scene is reused as it stands, so its components are
        // added only once across loads. GameObject.Find sees only active objects.
        if (GameObject.Find("InformationContainer") != null) return;
        var ic = Go("InformationContainer");
        // This works because the path has no slash, so the object is a root one.
        UnityEngine.Object.DontDestroyOnLoad(ic);
        ic.AddComponent<SaveManager>();
        ic.AddComponent<PersonalisationInformation>();
        ic.AddComponent<AllUnlockableElements>();
        ic.AddComponent<GPGManager>();
        ic.AddComponent<Purchaser>();
        ic.AddComponent<ChartBoosted>();
        ic.AddComponent<CustomTracking>();
        var music = ic.AddComponent<MusicSound>();
        music._source = ic.AddComponent<AudioSource>();
        // Dropped from the cache, so a later Go with this path makes a new object instead of
        // returning the container.
        _made.Remove("InformationContainer");
    }

    // Resources.Load: a blank placeholder for each path, made once. Models (Characters, Skates, Hats, ObjectivesAssets)
    // are a GameObject whose first child "<name>_rig" holds an Animator and a Renderer; sounds are blank AudioClips.
    public static UnityEngine.Object Placeholder(string path, Type type)
    {
        UnityEngine.Object asset;
        if (_assets.TryGetValue(path, out asset) && asset != null) return asset;
        string name = path.Substring(path.LastIndexOf('/') + 1);
        // Anything under Musique/, or requested as an AudioClip, becomes an empty clip named after
        // the last path segment.
        if (path.StartsWith("Musique/") || type == typeof(AudioClip))
            asset = new AudioClip { name = name };
        else
        {
            var go = new GameObject(name);
            var rig = new GameObject(name + "_rig");
            rig.transform.SetParent(go.transform, false);
            rig.AddComponent<Animator>();
            rig.AddComponent<Renderer>();
            // Each model also gets a "Tears" child under the rig, with a ParticleSystem and a
            // Renderer.
            var tears = new GameObject("Tears");
            tears.transform.SetParent(rig.transform, false);
            tears.AddComponent<ParticleSystem>();
            tears.AddComponent<Renderer>();
            if (path.StartsWith("Characters/")) go.tag = "Chars";
            Engine.MakeAsset(go);
            asset = go;
        }
        _assets[path] = asset;
        return asset;
    }
}
