/*
 * Lets the player cycle through five languages, showing each one's native name in a label and
 * writing the choice to Lang.currentLang. It can then reload a scene so the change takes effect.
 * _compteur indexes _langues, whose order en, fr, es, de, ar must match the counters set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeLang : MonoBehaviour {

	public List<string> _langues = new List<string>();
	public string _actualLang;

	public UILabel _lang;
	private int _compteur;

	// Use this for initialization
	void Start () {
	
				_langues.Add ("en");
				_langues.Add ("fr");
				_langues.Add ("es");
				_langues.Add ("de");
				_langues.Add ("ar");

				_actualLang = Lang.currentLang;

				// If the current language is none of the five, the label keeps its text and
				// _compteur stays 0. Any exception inside the block ends Start silently.
				try {
								if (Lang.currentLang == "en") {
										_lang.text = "English";
										_compteur = 0;
								}
			
								if (Lang.currentLang == "fr") {
										_lang.text = "Français";
										_compteur = 1;
								}
			
								if (Lang.currentLang == "de") {
										_lang.text = "Deutsch";
										_compteur = 3;
								}
			
								if (Lang.currentLang == "es") {
										_lang.text = "Español";
										_compteur = 2;
								}

								if (Lang.currentLang == "ar") {
									_lang.text = "العربية";
									_compteur = 4;
								}

				}

				catch {
								return;
				}	
		}
	
	// Update is called once per frame
	void Update () {
	}

	public void RightLang(){

		// Wraps from index 4 back to 0: from "de" (3), two presses give "ar" and then "en".
		if (_compteur < 4) {
			_compteur++;
				}	else {
			_compteur = 0;
				}
		
		Lang.currentLang = _langues[_compteur];
		if (Lang.currentLang == "en") {
			_lang.text = "English";
		}
		
		if (Lang.currentLang == "fr") {
			_lang.text = "Français";
		}
		
		if (Lang.currentLang == "de") {
			_lang.text = "Deutsch";
		}
		
		if (Lang.currentLang == "es") {
			_lang.text = "Español";
		}

		if (Lang.currentLang == "ar") {
			_lang.text = "العربية";
		}

	}

	public void LeftLang(){
		
		// The mirror of RightLang: from 0 it wraps to 4, "ar".
		if (_compteur > 0) {
			_compteur--;}	else {
			_compteur = 4;
		}

		Lang.currentLang = _langues [_compteur];
		if (Lang.currentLang == "en") {
			_lang.text = "English";
		}
		
		if (Lang.currentLang == "fr") {
			_lang.text = "Français";
		}
		
		if (Lang.currentLang == "de") {
			_lang.text = "Deutsch";
		}
		
		if (Lang.currentLang == "es") {
			_lang.text = "Español";
		}

		if (Lang.currentLang == "ar") {
			_lang.text = "العربية";
		}

	}

	public void ResetScene(){
		// Reloads only when the selection differs from the language Start saw, and shows the
		// menu's loading screen first.
		if (_actualLang != _langues [_compteur]) {
	
			GameObject _menuPrincipal = GameObject.Find ("MenuManager");
			
			_menuPrincipal.GetComponent<MenuPrincipalManager>()._LoadingScreen.SetActive(true);
			
			Application.LoadLevel("LevelSelection");

		}
	}
	
	public void LangEN(){
		
		Lang.currentLang = "en";
		// The scene switch is not immediate, so the loading panel found below is still the one in
		// the current scene.
		Application.LoadLevel("M1N1");
		UIPanel _loadingScreen = GameObject.Find ("UI Root/LoadingScreen").GetComponent<UIPanel>();
		_loadingScreen.alpha = 1f;
	}
	
	public void LangFR(){
		
		Lang.currentLang = "fr";
		Application.LoadLevel("M1N1");
		
		UIPanel _loadingScreen = GameObject.Find ("UI Root/LoadingScreen").GetComponent<UIPanel>();
		_loadingScreen.alpha = 1f;
	}
	
	public void LangDE(){
		
		Lang.currentLang = "de";
		Application.LoadLevel("M1N1");
		
		UIPanel _loadingScreen = GameObject.Find ("UI Root/LoadingScreen").GetComponent<UIPanel>();
		_loadingScreen.alpha = 1f;
	}
	
	public void LangES(){
		
		Lang.currentLang = "es";
		Application.LoadLevel("M1N1");
		
		UIPanel _loadingScreen = GameObject.Find ("UI Root/LoadingScreen").GetComponent<UIPanel>();
		_loadingScreen.alpha = 1f;
	}

	public void LangAR(){
		
		Lang.currentLang = "ar";
		Application.LoadLevel("M1N1");
		
		UIPanel _loadingScreen = GameObject.Find ("UI Root/LoadingScreen").GetComponent<UIPanel>();
		_loadingScreen.alpha = 1f;
	}
}
