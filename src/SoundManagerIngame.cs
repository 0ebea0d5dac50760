/*
 * Plays in-level sound effects through four AudioSources: one-shot clips go on _source, while
 * looping or replaceable clips for grinding, score counting and rolling get their own sources.
 * Nearly every public method first looks up PersonalisationInformation on "InformationContainer"
 * and does nothing while _enableFXSounds is false. Some methods pick a clip variant at random.
 * Cupcake pickups step through five rising clips as long as each comes within half a second of the
 * last. Update ends that pickup streak and stops the rolling sound when
 * R.get.player.speedHorizontal drops below 1.
 */
using UnityEngine;

public class SoundManagerIngame : MonoBehaviour
{
    private PersonalisationInformation _personalInformationScript;
    public static SoundManagerIngame singleton;

    //------------------------------------------------------------
    //COMBO 
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Combo Sounds---------------")]
    public AudioClip _comboOK;
    public AudioClip _comboGood;
    public AudioClip _comboPerfect;

    public AudioClip _comboUp;
    public AudioClip _comboUpToScore;
    public AudioClip _scoreValidatedAfterShake;

    public AudioClip _finalScore;
    //------------------------------------------------------------
    //GAME ENDING
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Game ending Sounds---------------")]
    public AudioClip _gameOver;
    public AudioClip _crash;
    public AudioClip _win;

    //------------------------------------------------------------
    //OBJECTIVES
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Objectives Sounds---------------")]
    public AudioClip _objectiveDone;

    //------------------------------------------------------------
    //TRICKS
    //------------------------------------------------------------
    [Space(10)]
    [Header("Tricks Sounds---------------")]
    public AudioClip _trickSound1;
    int _randomTrick;

    //------------------------------------------------------------
    //GRIND 
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Grind Sounds---------------")]
    public AudioClip _grindEnter;
    public AudioClip _grindLoop1;
    public AudioClip _grindLoop2;
    int _randomGrind;

    //------------------------------------------------------------
    //CUPCAKES 
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Cupcakes Sounds---------------")]
    public AudioClip _cupcakeSound1;
    public AudioClip _cupcakeSound2;
    public AudioClip _cupcakeSound3;
    public AudioClip _cupcakeSound4;
    public AudioClip _cupcakeSound5;
    /// <summary>
    /// This is the position in the current pickup streak, from 0 (no streak) up to 5;
    /// GotCupcakeSound raises it and Update clears it.
    /// </summary>
    int _cupcakesCount;
    /// <summary>
    /// Seconds since the last pickup, advanced only while a streak is running.
    /// </summary>
    float _timerDecal;

    //------------------------------------------------------------
    //LAND ON GROUND
    //------------------------------------------------------------
    [Space(10)]
    [Header("Skate jump land Sounds---------------")]
    public AudioClip _landSkate;

    public AudioClip _jumpSkate;

    [Space(10)]
    [Header("Roll on ground---------------")]
    public AudioClip _rollOnGround;

    public AudioClip _rollOnAir;

    [Space(10)]
    [Header("Roll on ground---------------")]
    public AudioClip _push1;
    public AudioClip _push2;
    public AudioClip _push3;
    public AudioClip _push4;
    public AudioClip _push5;
    int _randomPush;

    //------------------------------------------------------------
    //START LEVEL 
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Start level music---------------")]
    public AudioClip _startLevel;

    //------------------------------------------------------------
    //STAR EXPLOSION 
    //------------------------------------------------------------ 
    [Space(10)]
    [Header("Star explosion---------------")]
    public AudioClip _starExplosion;

    //---------------------------------------------------------------
    //-    Sources & Volumes
    //---------------------------------------------------------------
    [Space(10)]
    [Header("AudioSources---------------")]
    public AudioSource _source;
    public AudioSource _sourceGrind;
    public AudioSource _sourceUpdateScore;
    public AudioSource _sourceGroundRolling;

    public AudioClip _cupcakesWonAfterAd;

    /// <summary>
    /// The level-start clip plays once when the component starts, subject to the sound-effects flag
    /// like any other PlaySound call.
    /// </summary>
    void Start()
    {
        PlaySound(_startLevel);
    }

    void Update()
    {
        // The streak ends 0.5 seconds after the last pickup, because GotCupcakeSound resets
        // _timerDecal to 0. Pickups 0.3 seconds apart keep climbing the scale, but after a gap of
        // more than 0.5 seconds the next pickup plays the first clip again.
        if (_cupcakesCount > 0)
        {
            _timerDecal += Time.deltaTime;
            if (_timerDecal > 0.5f)
            {
                _cupcakesCount = 0;
                _timerDecal = 0;
            }
        }

        // This runs every frame regardless of the sound-effects flag, so the rolling loop stops
        // whenever the speed falls below 1.
        if (R.get.player.speedHorizontal < 1)
        {
            _sourceGroundRolling.Stop();
        }
    }

    public void PlaySound(AudioClip _sound)
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // PlayOneShot lets this clip overlap others already playing on _source instead of
            // replacing them.
            _source.PlayOneShot(_sound);
        }
    }

    public void PlaySoundTrick()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // With equal bounds the integer overload returns the minimum, so this is always 1 and
            // _trickSound1 is the only clip played.
            _randomTrick = Random.Range(1, 1);
            switch (_randomTrick)
            {
                case 1:
                    _source.PlayOneShot(_trickSound1);
                    break;
            }
        }
    }

    public void PlaySoundPush()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // The upper bound is exclusive, giving 1 to 5, one value per push clip.
            _randomPush = Random.Range(1, 6);
            switch (_randomPush)
            {
                case 1:
                    _source.PlayOneShot(_push1);
                    break;
                case 2:
                    _source.PlayOneShot(_push2);
                    break;
                case 3:
                    _source.PlayOneShot(_push3);
                    break;
                case 4:
                    _source.PlayOneShot(_push4);
                    break;
                case 5:
                    _source.PlayOneShot(_push5);
                    break;
            }
        }
    }

    public void StartGrindSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // This yields 1 or 2 to pick one of the two grind loops; the choice is not used when a
            // grind clip is already playing.
            _randomGrind = Random.Range(1, 3);
            // The rolling sound is cut so it is not heard under the grind.
            _sourceGroundRolling.Stop();
            if (!_sourceGrind.isPlaying)
            {
                switch (_randomGrind)
                {
                    case 1:
                        _sourceGrind.clip = _grindLoop1;
                        _sourceGrind.Play();
                        break;
                    case 2:
                        _sourceGrind.clip = _grindLoop2;
                        _sourceGrind.Play();
                        break;
                }
            }
        }
    }

    public void StopGrindSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            _sourceGrind.Stop();
        }
    }

    public void StartOnGroundSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // The source is stopped when it holds another clip, so the check below can swap in the
            // ground clip; if the ground clip is already playing, it continues without restarting.
            if (_sourceGroundRolling.clip != _rollOnGround)
            {
                _sourceGroundRolling.Stop();
            }

            if (!_sourceGroundRolling.isPlaying)
            {
                _sourceGroundRolling.clip = _rollOnGround;
                _sourceGroundRolling.Play();
            }
        }
    }

    public void StopOnGroundSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // Above speed 1 the ground loop is swapped for the air loop; at 1 or below the rolling
            // sound just stops, in line with the threshold in Update.
            if (R.get.player.speedHorizontal > 1)
            {
                _sourceGroundRolling.clip = _rollOnAir;

                // An assigned Unity object converts to true, so with an air clip set the source is
                // stopped here and the next check restarts _rollOnAir from its beginning.
                if (_rollOnAir)
                {
                    _sourceGroundRolling.Stop();
                }

                if (!_sourceGroundRolling.isPlaying)
                {

                    _sourceGroundRolling.clip = _rollOnAir;
                    _sourceGroundRolling.Play();
                }
            }
            else
            {
                _sourceGroundRolling.Stop();
            }
        }
    }

    /// <summary>
    /// Unlike the other stop methods, this one does not check the sound-effects flag.
    /// </summary>
    public void StopOnGroundSoundCompletely()
    {
        _sourceGroundRolling.Stop();
    }

    public void GotCupcakeSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // The streak rises by one and holds at 5: counts 0 to 4 become 1 to 5, and a sixth or
            // later pickup within the streak plays _cupcakeSound5 again.
            if (_cupcakesCount <= 4)
            {
                _cupcakesCount++;
            }
            else
            {
                _cupcakesCount = 5;
            }

            // Every pickup restarts the half-second window that Update measures.
            _timerDecal = 0;
            switch (_cupcakesCount)
            {
                case 1:
                    _source.PlayOneShot(_cupcakeSound1);
                    break;
                case 2:
                    _source.PlayOneShot(_cupcakeSound2);
                    break;
                case 3:
                    _source.PlayOneShot(_cupcakeSound3);
                    break;
                case 4:
                    _source.PlayOneShot(_cupcakeSound4);
                    break;
                case 5:
                    _source.PlayOneShot(_cupcakeSound5);
                    break;
            }
        }
    }

    public void StartScoreUpdateSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // The loop starts only when the source is idle, so calling this repeatedly during a
            // score count does not restart the clip.
            if (!_sourceUpdateScore.isPlaying)
            {
                _sourceUpdateScore.clip = _comboUpToScore;
                _sourceUpdateScore.Play();
            }
        }
    }

    public void StopScoreUpdateSound()
    {
        _personalInformationScript = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
        if (_personalInformationScript._enableFXSounds)
        {
            // When the flag is false this call does nothing, so a score clip that is already
            // playing keeps going.
            _sourceUpdateScore.Stop();
        }
    }
}
