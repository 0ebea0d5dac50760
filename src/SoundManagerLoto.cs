/*
 * Plays clips as one-shots through a single AudioSource, which Awake takes from this object or
 * adds if there is none, but only while a shared effects switch is on.
 */
using UnityEngine;

public class SoundManagerLoto : MonoBehaviour
{
    public AudioClip _lotoWheel, _lotoSpendCupcakes;
    public AudioClip _lotoGoodGiftPerso, _lotoGoodGiftChapeau, _lotoGoodGiftSkate, _lotoGoodGiftTrick;
    public AudioClip _lotoGoodGiftCupcake1, _lotoGoodGiftCupcake2, _lotoGoodGiftCupcake3;
    public AudioSource _source;

    void Awake()
    {
        if (_source == null) _source = GetComponent<AudioSource>();
        if (_source == null) _source = gameObject.AddComponent<AudioSource>();
    }

    public void PlaySound(AudioClip _sound)
    {
        // The switch is read again on every call, so turning it off or on affects the very next
        // sound.
        if (GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>()._enableFXSounds)
        {
            _source.PlayOneShot(_sound);
        }
    }
}
