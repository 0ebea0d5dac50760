// Scene builders of the lottery ("Loto": Loterie) and the inventory ("Selection": UIChangeMenu, InstantiateCarousselTricks).
using UnityEngine;

public static class LotoScenes
{
    /// <summary>
    /// Goes straight to Kit.Placeholder, so each name gives one empty clip stored under
    /// "Sounds/&lt;name&gt;".
    /// </summary>
    static AudioClip Clip(string name) { return Kit.Placeholder("Sounds/" + name, typeof(AudioClip)) as AudioClip; }

    /// <summary>
    /// Makes a widget fully transparent and returns it, so the call can wrap a Kit call inside an
    /// assignment.
    /// </summary>
    static T Hidden<T>(T w) where T : UIWidget { w.alpha = 0; return w; }

    /// <summary>
    /// Scales an object to zero and returns it, for the same kind of chaining.
    /// </summary>
    static GameObject Shrunk(GameObject go) { go.transform.localScale = Vector3.zero; return go; }

    // UI Root scaled as NGUI's UIRoot: a UI unit is a screen pixel under the main camera (orthographic size 5, 720 high).
    static void UIRoot() { Kit.Go("UI Root").transform.localScale = Vector3.one / 72f; }

    static GameObject Prefab(string name, bool particles = false)
    {
        var go = Kit.Go("Prefabs/" + name);
        // Passing true adds a ParticleSystem with AddComponent on every such call.
        if (particles) go.AddComponent<ParticleSystem>();
        return go;
    }

    public static void Loto()
    {
        Kit.InformationContainer();
        Kit.Camera();
        UIRoot();
        // Templates: active objects under the inactive "Prefabs", so that their copies are active.
        Kit.Go("Prefabs", false);
        var fx = Prefab("CupcakesFX", true);
        var fxIpad = Prefab("CupcakesFXIPAD", true);
        // This anchor is placed in world space, not under UI Root.
        Kit.Go("CupcakesFXposition").transform.position = new Vector3(-9f, 5f, 2.7f);

        // The lottery and its sounds and tracking
        var l = Kit.Add<Loterie>("UI Root");
        Kit.Add<CustomTracking>("UI Root");
        var s = Kit.Add<SoundManagerLoto>("UI Root");
        // Uses Kit.Add, so all the lottery's sounds share one AudioSource on UI Root.
        s._source = Kit.Add<AudioSource>("UI Root");
        s._lotoWheel = Clip("loto_wheel");
        s._lotoSpendCupcakes = Clip("loto_spend_cupcakes");
        s._lotoGoodGiftPerso = Clip("loto_gift_character");
        s._lotoGoodGiftChapeau = Clip("loto_gift_hat");
        s._lotoGoodGiftSkate = Clip("loto_gift_skate");
        s._lotoGoodGiftTrick = Clip("loto_gift_trick");
        s._lotoGoodGiftCupcake1 = Clip("loto_gift_cupcake1");
        s._lotoGoodGiftCupcake2 = Clip("loto_gift_cupcake2");
        s._lotoGoodGiftCupcake3 = Clip("loto_gift_cupcake3");
        // The UI camera reference is a bare object under UI Root; no Camera component is added
        // here.
        l._cameraUI = Kit.Go("UI Root/Camera");
        l._cupcakesFXprefab = fx;
        l._cupcakesFXprefabIPAD = fxIpad;

        // Header, cupcakes counter, wheel, price, spin and home buttons
        Kit.Label("UI Root/Header/Title", "Loterie");
        Kit.Sprite("UI Root/CupcakePanel", "cupcake_panel");
        // The counter label starts at "0" and the price at "200". The wheel sprite, its arrow
        // holder and its particles are separate objects under Wheel.
        l.totalCupcake = Kit.Label("UI Root/CupcakePanel/TotalCupcake", "0");
        l.roue = Kit.Sprite("UI Root/Wheel/Roue", "roue");
        l.arrowCont = Kit.Go("UI Root/Wheel/ArrowCont");
        Kit.Sprite("UI Root/Wheel/ArrowCont/Arrow", "arrow");
        l.particleRoue = Kit.Add<ParticleSystem>("UI Root/Wheel/ParticleRoue");
        l.buttonGo = Kit.Button("UI Root/ButtonLoterie", "button_loterie");
        l.priceCont = Kit.Go("UI Root/PriceCont");
        l.priceCupcake = Kit.Label("UI Root/PriceCont/Price", "200");
        Kit.Sprite("UI Root/PriceCont/Cupcake", "cupcake");
        Kit.Button("UI Root/ButtonHome", "button_home");

        // Result popup (hidden)
        l.blackBackground = Hidden(Kit.Sprite("UI Root/Result/BlackBackground", "black"));
        l.resultFX = Hidden(Kit.Sprite("UI Root/Result/ResultFX", "fx_rays"));
        l.resultBackground = Hidden(Kit.Sprite("UI Root/Result/ResultBackground", "popup"));
        l.resultText = Hidden(Kit.Label("UI Root/Result/ResultText"));
        l.resultName = Hidden(Kit.Label("UI Root/Result/ResultName"));
        l.resultNumber = Hidden(Kit.Label("UI Root/Result/ResultNumber"));
        l.resultText.fontSize = 60;
        l.resultName.fontSize = 48;
        l.resultNumber.fontSize = 72;
        l.spriteCupcake = Hidden(Kit.Sprite("UI Root/Result/SpriteCupcake", "cupcake"));
        Kit.Button("UI Root/Result/ButtonContinue", "button_continue");
        // Kit.Button already made this sprite, so Kit.Add returns it. The field holds the button's
        // sprite, not its UIButton.
        l.buttonContinue = Kit.Add<UISprite>("UI Root/Result/ButtonContinue");
        Kit.Button("UI Root/Result/ButtonLink", "button_character");
        l.buttonLink = Kit.Add<UISprite>("UI Root/Result/ButtonLink");

        // Video popup (hidden)
        l.videoBackground = Hidden(Kit.Sprite("UI Root/Video/VideoBackground", "popup"));
        l.textVideo = Hidden(Kit.Label("UI Root/Video/TextVideo"));
        Kit.Button("UI Root/Video/ButtonVideo", "button_video");
        l.buttonVideo = Kit.Add<UISprite>("UI Root/Video/ButtonVideo");
        Kit.Button("UI Root/Video/ButtonCloseVideo", "button_close");
        l.buttonCloseVideo = Kit.Add<UISprite>("UI Root/Video/ButtonCloseVideo");

        // Loading screen (Loterie finds it active, then hides it)
        Kit.Sprite("UI Root/LoadingScreen", "loading");
        Kit.Label("UI Root/LoadingScreen/LoadingTimeLabel");
    }

    public static void Selection()
    {
        Kit.InformationContainer();
        Kit.Camera();
        UIRoot();
        Kit.Go("Prefabs", false);

        // Menu: panel switch, tracking, home, the OFC ad panel
        var m = Kit.Add<UIChangeMenu>("UI Root");
        Kit.Add<CustomTracking>("UI Root");
        Kit.Add<InventoryManager>("UI Root");
        Kit.Add<MenusFunction>("UI Root");
        foreach (var b in new[] { "Character", "Hats", "Skates", "Tricks" })
            Kit.Button("UI Root/PannelButtons/" + b, "button_" + b.ToLower());
        Kit.Button("UI Root/Home", "button_home");
        Kit.Sprite("UI Root/CupcakesTotal", "cupcake_panel");
        m._labelCupcakes = Kit.Label("UI Root/CupcakesTotal/Label", "0");
        // The ad panel starts transparent, with its movie player and its two buttons.
        Kit.Add<UIPanel>("UI Root/OFCAD").alpha = 0;
        Kit.Add<MobileMoviePlayer>("UI Root/OFCAD");
        Kit.Button("UI Root/OFCAD/Close", "button_close");
        Kit.Button("UI Root/OFCAD/Download", "button_download");
        foreach (var p in new[] { "PanelChars", "PanelHats", "PanelSkates" })
            Kit.Add<UIScrollView>("UI Root/" + p);

        // Tricks caroussel: scroll view, containers, templates
        Kit.Add<UIScrollView>("UI Root/PanelTricks");
        var c = Kit.Add<InstantiateCarousselTricks>("UI Root/PanelTricks");
        Kit.Add<CustomTracking>("UI Root/PanelTricks");
        c._source = Kit.Add<AudioSource>("UI Root/PanelTricks");
        c._sonSelection = Clip("selection");
        c._sonSelectionLock = Clip("selection_lock");
        c._sonExplosionUnlock = Clip("explosion_unlock");
        var scroll = Kit.Sprite("UI Root/PanelTricks/ScrollContainer", "scroll");
        scroll.width = 100;
        // The two tricks containers are made but not stored in any field here.
        Kit.Go("UI Root/PanelTricks/TricksContainer");
        Kit.Go("UI Root/PanelTricks/TricksContainerSkates");
        c._namesUIContainer = Kit.Go("UI Root/PanelTricks/NamesContainer");
        c._selectionUIContainer = Kit.Go("UI Root/PanelTricks/SelectionContainer");
        c._cadenasContainer = Kit.Go("UI Root/PanelTricks/CadenasContainer");
        // These templates, a label and a "selected" sprite, are active themselves under the
        // inactive Prefabs root.
        Kit.Add<UILabel>("Prefabs/Label_Names");
        c._UILabelPrefab = Kit.Go("Prefabs/Label_Names");
        Kit.Sprite("Prefabs/Sprite", "selected");
        c._UISpritePrefab = Kit.Go("Prefabs/Sprite");
        foreach (var n in new[] { "Cadenas", "CadenasPremium" })
        {
            // Both lock templates are built the same way. The button's sprite is made transparent,
            // and the BoxCollider that Button added is then resized to 200 × 200 and disabled.
            Kit.Button("Prefabs/" + n, "cadenas").GetComponent<UISprite>().alpha = 0;
            var lockBox = Kit.Add<BoxCollider>("Prefabs/" + n);
            lockBox.size = new Vector3(200, 200, 1);
            lockBox.enabled = false;
            // The unlock button sits 150 units below the lock, with its own 240 × 80 collider and
            // an "Unlock for free" label.
            Kit.Button("Prefabs/" + n + "/ButtonUnlockItem", "button_video").transform.localPosition = new Vector3(0, -150, 0);
            Kit.Add<BoxCollider>("Prefabs/" + n + "/ButtonUnlockItem").size = new Vector3(240, 80, 1);
            Kit.Label("Prefabs/" + n + "/ButtonUnlockItem/Label", "Unlock for free");
        }
        c._cadenasPrefab = Kit.Go("Prefabs/Cadenas");
        c._cadenasPrefabPremium = Kit.Go("Prefabs/CadenasPremium");
        c._playerSelected = Prefab("PlayerSelectedFX", true).GetComponent<ParticleSystem>();
        // This offset for the selected-player particles is half a unit up and one unit toward the
        // camera at z = -10.
        c._decalageParticleSystem = new Vector3(0, 0.5f, -1);
        c._explosionVente = Prefab("ExplosionVente", true);
        c._fxCupcakes = Prefab("FXCupcakes", true);
        c._cupcakesTotalLabel = Kit.Go("UI Root/CupcakesTotal");

        // Purchase popup of a locked trick (hidden)
        c._backgroundDarkVente = Kit.Go("UI Root/PopupVente/BackgroundDark");
        Hidden(Kit.Sprite("UI Root/PopupVente/BackgroundDark", "black"));
        // A 2560 × 1440 trigger collider at local z = 100 lies farther from the camera than the
        // popup's other widgets at z = 0. Its sprite is transparent.
        var dark = Kit.Add<BoxCollider>("UI Root/PopupVente/BackgroundDark");
        dark.size = new Vector3(2560, 1440, 1);
        dark.isTrigger = true;
        dark.transform.localPosition = new Vector3(0, 0, 100);
        // The sale popup's parts start at scale 0, and its label is also transparent.
        c._backgroundVente = Shrunk(Kit.Sprite("UI Root/PopupVente/Background", "popup").gameObject);
        c._labelVente = Shrunk(Hidden(Kit.Label("UI Root/PopupVente/LabelVente")).gameObject);
        c._closeVente = Shrunk(Kit.Button("UI Root/PopupVente/Close", "button_close").gameObject);
        c._buyVente = Shrunk(Kit.Button("UI Root/PopupVente/Buy", "button_buy").gameObject);

        // Shop popup: the complete game (hidden)
        c._darkBackgroundNP = Hidden(Kit.Sprite("UI Root/PopupShop/DarkBackground", "black")).gameObject;
        c._backgroundNP = Shrunk(Kit.Sprite("UI Root/PopupShop/Background", "popup").gameObject);
        c._yesButtonNP = Shrunk(Kit.Button("UI Root/PopupShop/Yes", "button_yes").gameObject);
        c._noButtonNP = Shrunk(Kit.Button("UI Root/PopupShop/No", "button_no").gameObject);
        c._labelTitleNP = Shrunk(Kit.Label("UI Root/PopupShop/LabelTitle").gameObject);
        c._labelNoAdsNP = Shrunk(Kit.Label("UI Root/PopupShop/LabelNoAds").gameObject);
        c._labelAllLevelsNP = Shrunk(Kit.Label("UI Root/PopupShop/LabelAllLevels").gameObject);
        c._labelCharNP = Shrunk(Kit.Label("UI Root/PopupShop/LabelChars").gameObject);
        c._labelMoreNP = Shrunk(Kit.Label("UI Root/PopupShop/LabelMore").gameObject);
    }
}
