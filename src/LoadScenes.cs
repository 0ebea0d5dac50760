/*
 * StartScene runs as a coroutine. It makes sure the bundle named sceneAssetBundle is loaded,
 * downloading it from _bundlesURL or taking it from Unity's cache under a fixed version hash, and
 * reports progress 0 to 100 in SaveManager.singleton._progressBar before loading sceneName.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadScenes : MonoBehaviour
{
    public string _bundlesURL;
    public string sceneAssetBundle;
    public string sceneName;

    private static Dictionary<string, AssetBundle> _loadedBundles = new Dictionary<string, AssetBundle>();

    static string BundleVersion(string bundle)
    {
        return bundle == "scenesm4m5" ? "0893efd3fb9e960fd5d29ece3d4aa1f7" : "74f7523691374abbcd8b1caa9dcf6769";
    }

    public IEnumerator StartScene()
    {
        AssetBundle bundle;
        // The map is static, so a later run reuses a loaded bundle; an entry that Unity reports as
        // null is fetched again.
        if (!_loadedBundles.TryGetValue(sceneAssetBundle, out bundle) || bundle == null)
        {
            SaveManager.singleton._progressBar = 0;
            WWW www = WWW.LoadFromCacheOrDownload(_bundlesURL + sceneAssetBundle, Hash128.Parse(BundleVersion(sceneAssetBundle)));
            while (!www.isDone)
            {
                SaveManager.singleton._progressBar = www.progress * 100;
                yield return null;
            }
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogError("Download of " + sceneAssetBundle + " failed: " + www.error);
                www.Dispose();
                yield break;
            }
            _loadedBundles[sceneAssetBundle] = www.assetBundle;
            www.Dispose();
        }
        SaveManager.singleton._progressBar = 100;
        Application.LoadLevel(sceneName);
    }
}
