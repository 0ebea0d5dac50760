/*
 * Runs the startup logo screen: it reloads and rewrites the save, picks a language from the system
 * on a first run, waits, fades out the first logos, plays the logo animation, then leaves for
 * another scene. Update drives the timing: it counts up to _time, sets _firstScreenPassed, fades
 * the first screen, and starts animLogo once. The scene change comes either from a mouse click or
 * from the end of the animation. _loadedOnce makes sure only the first of those loads a scene.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class LogosApparition : MonoBehaviour
{
    public List<AnimatedAlpha> _logosAlphaScreen1 = new List<AnimatedAlpha>();
    public GameObject _dortevexLogo1;
    public GameObject _dortevexLogo2;
    public GameObject _dortevexLogo3;
    public GameObject _dortevexLogoDE1;
    public bool _firstScreenPassed;
    bool animLaunched;
    public float _time;
    float _actualTime = 0;
    bool _loadedOnce;

    void Start()
    {
        SaveManager.singleton.LoadGame();
        SaveManager.singleton.DeleteSavedGame();
        SaveManager.singleton.SaveGame();

        // Only runs while fewer than two levels are unlocked. For example, a German system sets
        // "de", and an Italian one falls back to "en".
        if (SaveManager.singleton._maxLevelUnlocked < 2)
        {
            string _language = Application.systemLanguage.ToString();

            if (_language == "French")
            {
                Lang.currentLang = "fr";
            }
            else if (_language == "German")
            {
                Lang.currentLang = "de";
            }
            else if (_language == "Spanish")
            {
                Lang.currentLang = "es";
            }
            else
            {
                Lang.currentLang = "en";
            }
        }
    }

    void Update()
    {
        if (_firstScreenPassed)
        {
            // Only the first entry's alpha is checked, but every entry fades. At 2 per second, an
            // alpha of 1 reaches zero after about 0.5 seconds.
            if (_logosAlphaScreen1[0].alpha > 0)
            {
                for (int i = 0; i < _logosAlphaScreen1.Count; i++)
                {
                    _logosAlphaScreen1[i].alpha -= Time.deltaTime * 2;
                }
            }
        }
        else
        {
            if (_actualTime < _time)
            {
                _actualTime += Time.deltaTime;
            }
            else
            {
                _firstScreenPassed = true;
                _actualTime = 0;
            }
        }
        // animLaunched makes sure the logo animation starts only on the first frame after the wait
        // ends.
        if (_firstScreenPassed && !animLaunched)
        {
            animLaunched = true;
            animLogo();
        }

        if (Input.GetMouseButtonDown(0))
        {
            StartLevel();
        }
    }

    /// <summary>
    /// The next Update sees _actualTime at _time, so it ends the wait at once.
    /// </summary>
    public void PassTime()
    {
        _actualTime = _time;
    }

    public void DoLogo2()
    {
        _dortevexLogo2.GetComponent<TweenAlpha>().enabled = true;
        _dortevexLogo2.GetComponent<TweenScale>().enabled = true;
    }
    public void DoLogo3()
    {
        _dortevexLogo3.GetComponent<TweenAlpha>().enabled = true;
        _dortevexLogo3.GetComponent<TweenScale>().enabled = true;
    }

    public void animLogo() // anim apparition logo dortevex ( en anglais )
    {
        if (Lang.currentLang != "de")
        {
            // A zero-length scale snaps the logo to 3x at one second. Then it shrinks back to 1
            // over 0.15 seconds, with logos 2 and 3 following at 1.25 and 1.4 seconds.
            _dortevexLogo1.transform.DOScale(3, 0).SetDelay(1);
            _dortevexLogo1.transform.DOScale(1,0.15f).SetDelay(1).SetEase(Ease.OutSine);
            _dortevexLogo2.transform.DOScale(1, 0.65f).SetDelay(1.25f).SetEase(Ease.OutElastic);
            _dortevexLogo3.transform.DOScale(1, 0.65f).SetDelay(1.4f).SetEase(Ease.OutElastic);
            // This zero-length move only serves as a four-second timer that calls StartLevel.
            _dortevexLogo1.transform.DOMoveX(0, 0).SetDelay(4).OnComplete( () => { StartLevel(); });
        }
        else // anim apparition logo dortevex ( en allemand )
        {
            _dortevexLogoDE1.transform.DOScale(3, 0).SetDelay(1);                   // [V2] Dortevex_logo_De
            _dortevexLogoDE1.transform.DOScale(1,0.15f).SetDelay(1).SetEase(Ease.OutSine);
            // The German logo fades out at two seconds. Every later step is one second later than
            // in the other branch.
            DOTween.ToAlpha(() => _dortevexLogoDE1.transform.GetComponent<UISprite>().color, x => _dortevexLogoDE1.transform.GetComponent<UISprite>().color = x, 0, 0.15f).SetDelay(2);


            _dortevexLogo1.transform.DOScale(3, 0).SetDelay(2);
            _dortevexLogo1.transform.DOScale(1, 0.15f).SetDelay(2).SetEase(Ease.OutSine);
            _dortevexLogo2.transform.DOScale(1, 0.65f).SetDelay(2.25f).SetEase(Ease.OutElastic);
            _dortevexLogo3.transform.DOScale(1, 0.65f).SetDelay(2.4f).SetEase(Ease.OutElastic);

            _dortevexLogo1.transform.DOMoveX(0, 0).SetDelay(5).OnComplete(() => { StartLevel(); });
        }
    }

    public void StartLevel()
    {
        if (_loadedOnce) return;
        SaveManager.singleton._doneOneGameAfterStart = false;
        // New players, or players who met the first objective of M1N1, go to LevelSelection.
        // Everyone else is set up for level 1 and sent to the Language scene.
        if (SaveManager.singleton._neverHavePlayedGame || SaveManager.singleton._levelObjectifs["M1N1"][0])
        {
            Debug.Log("Starting game");
            Application.LoadLevelAsync("LevelSelection"); _loadedOnce = true;

        }
        else
        {
            Debug.Log("CONDITIONS MET");
            // This needs an object named InformationContainer in the scene that has both
            // components.
            GameObject _infoContainer = GameObject.Find("InformationContainer");
            _infoContainer.GetComponent<PersonalisationInformation>()._lastLevelPlayedID = 1;
            _infoContainer.GetComponent<PersonalisationInformation>()._levelID = 1;
            _infoContainer.GetComponent<GPGManager>()._levelLeaderBoardID = "LEADERBOARD_ID_PLACEHOLDER";
            Application.LoadLevel("Language"); _loadedOnce = true;
        }
    }
}
