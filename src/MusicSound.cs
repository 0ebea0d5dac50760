/*
 * Plays background music through one AudioSource, using either the menu track from PlaySound or a
 * random in-game track from playInGameMusic, and only while the _enableMusic flag of
 * PersonalisationInformation is set. Clips are loaded by path from Resources at play time. The
 * path of an in-game track is also written into a label under "UI Root". Update silences the
 * source for as long as the scene named "Loto" is loaded.
 */
using UnityEngine;

public class MusicSound : MonoBehaviour
{
    public PersonalisationInformation _soundEnabled;
    public AudioSource _source;
    int _randomMusic;
    UILabel _musicName;

    void Start()
    {
        // This takes the component from this same GameObject; PlaySound later replaces it with the
        // one on "InformationContainer".
        _soundEnabled = GetComponent<PersonalisationInformation>();
    }

    void Update()
    {
        // This check runs every frame, so any clip started while "Loto" is loaded is stopped again
        // on the next frame.
        if (Application.loadedLevelName == "Loto")
        {
            _source.Stop();
        }
    }

    public void playMenuMusic()
    {
        PlaySound();
    }

    public void playInGameMusic()
    {

        // The flag is read from this GameObject's own component, not from "InformationContainer"
        // as PlaySound does.
        if (GetComponent<PersonalisationInformation>()._enableMusic)
        {
            // The integer overload excludes the upper bound, so the result is 1 to 8 and every
            // case below can be reached; for example, 3 loads and labels "Musique/music_03".
            _randomMusic = Random.Range(1, 9);

            switch (_randomMusic)
            {
                case 1 :
                    AudioClip clipMusic = Resources.Load("Musique/music_01") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_01");
                    break;
                case 2:
                    clipMusic = Resources.Load("Musique/music_02") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_02");
                    break;
                case 3:
                    clipMusic = Resources.Load("Musique/music_03") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_03");
                    break;
                case 4:
                    clipMusic = Resources.Load("Musique/music_04") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_04");
                    break;
                case 5:
                    clipMusic = Resources.Load("Musique/music_05") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_05");
                    break;
                case 6:
                    clipMusic = Resources.Load("Musique/music_06") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_06");
                    break;
                case 7:
                    clipMusic = Resources.Load("Musique/music_07") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_07");
                    break;
                case 8:
                    clipMusic = Resources.Load("Musique/music_08") as AudioClip;
                    _source.clip = clipMusic;
                    _source.Play();

                    ShowMusicName("Musique/music_08");
                    break;
            }
        }
    }

    void ShowMusicName(string music)
    {
        // The label is looked up lazily and kept once found; if "UI Root/MusicLabel" does not
        // exist yet, the field stays null and the lookup runs again on the next call.
        if (_musicName == null)
        {
            GameObject label = GameObject.Find("UI Root/MusicLabel");
            if (label != null) _musicName = label.GetComponent<UILabel>();
        }
        if (_musicName != null) _musicName.text = music;
    }

    public void PlaySound()
    {
        // The component is fetched again on every call, so toggling music elsewhere takes effect
        // the next time menu music is requested.
        _soundEnabled = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_soundEnabled._enableMusic)
        {
            //Play Main Menu Music
            AudioClip clipMusic = Resources.Load("Musique/Menu") as AudioClip;
            _source.clip = clipMusic;
            _source.Play();
        }
    }
}
