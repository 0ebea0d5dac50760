/*
 * Keeps two mute icons in step with the sound-effects and music flags on the
 * PersonalisationInformation component of the scene object named "InformationContainer". Start
 * only shows the current state of both flags. EnableFXSounds and EnableMusic each flip one flag
 * and then redraw its icon. An icon fades and scales to 1 when its sound is off and to 0 when it
 * is on, over 0.15 seconds with an OutQuart ease. Music changes also reach the MusicSound
 * component on that same object, which either starts the menu music or stops its source.
 */
using UnityEngine;
using DG.Tweening;

public class DisableEnableSound : MonoBehaviour
{
    /// <summary>
    /// Each method looks this up again by name instead of caching it once, so every call reads the
    /// flags as they currently are on the container object.
    /// </summary>
    private PersonalisationInformation _InformationContainer;
    
    public UISprite _noSound1;
    public UISprite _noSound2;
    public UILabel _bundleVersion;
    // Use this for initialization
    void Start()
    {
        //Get De personalisation Informations;
        _InformationContainer = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        
        // Start only draws the state here; unlike EnableFXSounds, it leaves the flag unchanged.
        if (_InformationContainer._enableFXSounds)
        {
            //AUDIO FX ENABLED
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
        }
        else
        {
            //AUDIO FX DISABLED
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
        }

        // Turning music on calls playMenuMusic, which plays only if it reads _enableMusic as true
        // again.
        if (_InformationContainer._enableMusic)
        {
            //AUDIO MUSIC ENABLED
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
            _InformationContainer.transform.GetComponent<MusicSound>().playMenuMusic();
        }
        else
        {
            //AUDIO MUSIC DISABLED
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
            _InformationContainer.transform.GetComponent<MusicSound>()._source.Stop();
        }
        
    }

    public void EnableFXSounds()
    {
        //Get De personalisation Informations;
        _InformationContainer = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        // The flag is flipped before the branch, so the branch draws the new state: a flag that
        // was true becomes false, and the icon grows back to full size and opacity.
        _InformationContainer._enableFXSounds = !_InformationContainer._enableFXSounds;
        if (_InformationContainer._enableFXSounds)
        {
            //AUDIO FX ENABLED
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
        }
        else
        {
            //AUDIO FX DISABLED
            DOTween.ToAlpha(() => _noSound1.color, x => _noSound1.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound1.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
        }
    }

    public void EnableMusic()
    {
        //Get De personalisation Informations;
        _InformationContainer = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        // The flag is toggled first so that playMenuMusic, which checks _enableMusic itself, sees
        // the new value and plays only when it is now true.
        _InformationContainer._enableMusic = !_InformationContainer._enableMusic;
        if (_InformationContainer._enableMusic)
        {
            //AUDIO MUSIC ENABLED
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 0, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(0, 0.15f).SetEase(Ease.OutQuart);
            _InformationContainer.transform.GetComponent<MusicSound>().playMenuMusic();
        }
        else
        {
            //AUDIO MUSIC DISABLED
            DOTween.ToAlpha(() => _noSound2.color, x => _noSound2.color = x, 1, 0.15f).SetEase(Ease.OutQuart);
            _noSound2.transform.DOScale(1, 0.15f).SetEase(Ease.OutQuart);
            _InformationContainer.transform.GetComponent<MusicSound>()._source.Stop();
        }
    }

}
