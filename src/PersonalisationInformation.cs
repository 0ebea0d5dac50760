/*
 * Holds the player's chosen character, skate, hat and tricks, plus sound and progress flags. It
 * places a copy of the chosen character into the winner slot on the level selection screen or on a
 * level's end screen. Update polls for that slot every frame, and the _doneOnce flags make each
 * placement happen once per visit. When the selection scene loads, the inventory panel named by
 * _typeOfInventory is opened.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class PersonalisationInformation : MonoBehaviour
{
    public bool _enableFXSounds = true, _enableMusic = true, _doneOnceInGame, _doneOnceLevelSelection, _canTranslate, _unlockNewLevel, _freeTicket;
    public int _levelID, _lastLevelPlayedID;
    public string _playerSelectedPath = "Angelo", _skateSelectedPath = "skate", _hatSelectedPath = "No_hat", _typeOfInventory;
    public List<AllUnlockableElements.Trick> _listOfTricksSelected = new List<AllUnlockableElements.Trick>();
    public GameObject _tearsGameObject;

    void OnLevelWasLoaded(int level)
    {
        // Runs the per-frame check at once, so the character can be placed on the first frame of
        // the new scene.
        Update();
        if (Application.loadedLevelName != "Selection") return;
        // The inventory opens on the panel of the button that led there.
        UIChangeMenu menu = GameObject.Find("UI Root").GetComponent<UIChangeMenu>();
        if (_typeOfInventory == "Characters") menu.ChooseChars();
        else if (_typeOfInventory == "Hats") menu.ChooseHats();
        else if (_typeOfInventory == "Skates") menu.ChooseSkates();
        else if (_typeOfInventory == "Tricks") menu.ChooseTricks();
    }

    void Update()
    {
        string scene = Application.loadedLevelName;
        if (scene == "LevelSelection")
        {
            // Leaving a level clears the in-game flag, so the next level places its own character.
            _doneOnceInGame = false;
            if (!_doneOnceLevelSelection)
            {
                GameObject winner = GameObject.Find("WinnerAngelo");
                if (winner != null)
                {
                    _doneOnceLevelSelection = true;
                    PlaceCharacter(winner);
                }
            }
        }
        else if (Regex.IsMatch(scene, "^M[0-9]+N[0-9]+$"))
        {
            if (!_doneOnceInGame)
            {
                GameObject winner = GameObject.Find("EndLevelUI/WinnerAngelo");
                if (winner != null)
                {
                    _doneOnceInGame = true;
                    GameObject character = PlaceCharacter(winner);
                    // The tears object is the child named "Tears", or failing that the first
                    // particle system in the character, or null.
                    _tearsGameObject = FindTears(character);
                }
            }
        }
        else
        {
            _doneOnceInGame = false;
        }
    }

    GameObject PlaceCharacter(GameObject parent)
    {
        // Loads the prefab for the selected path from Resources and keeps its local transform when
        // it is parented to the slot.
        GameObject character = Instantiate(Resources.Load("Characters/" + _playerSelectedPath) as GameObject) as GameObject;
        character.transform.SetParent(parent.transform, false);
        return character;
    }

    GameObject FindTears(GameObject character)
    {
        foreach (Transform t in character.GetComponentsInChildren<Transform>())
            if (t.name == "Tears") return t.gameObject;
        ParticleSystem ps = character.GetComponentInChildren<ParticleSystem>();
        return ps != null ? ps.gameObject : null;
    }
}
