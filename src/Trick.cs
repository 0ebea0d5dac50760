/*
 * Pairs a character animation name with a skate animation name.
 */
using UnityEngine;

public class Trick {
    public string animCharacter;
    public string animSkate;

    public Trick(string _animCharacter, string _animSkate) {
        animCharacter = _animCharacter;
        animSkate = _animSkate;
    }
}
