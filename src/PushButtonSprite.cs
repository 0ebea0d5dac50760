/*
 * Each frame, sets the push button's normal sprite to one of two sprite names depending on the
 * player's state.
 */
using UnityEngine;

public class PushButtonSprite : MonoBehaviour {

    public UIButton _buttonPush;
    public UISprite _tacleSprite;
    public UISprite _pushSprite;

	void Start () {
        _buttonPush = GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update () {
        // Any other state, including null, falls through to the push sprite.
        if(R.get.player.state == "onTrick")
            _buttonPush.normalSprite = _tacleSprite.name;
        else
            _buttonPush.normalSprite = _pushSprite.name;
	}
}
