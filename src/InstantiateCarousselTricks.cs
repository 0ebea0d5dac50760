using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using DG.Tweening;

public class InstantiateCarousselTricks : MonoBehaviour
{
	public GameObject[] _tricksChar;
	public GameObject[] _tricksSkates;
	public GameObject[] _tricksSelector;
	public GameObject[]  _cadenas;
	public GameObject[] _labels;
	private PersonalisationInformation _infoSelected;
	private AllUnlockableElements _allElements;
	private Purchaser _purchaser;
	public Material _greyMaterial;
	private GameObject _tricksContainer;
	private GameObject _tricksContainerSkates;
	private GameObject _scrollSize;
	public List<AllUnlockableElements.Trick> _listTricks = new List<AllUnlockableElements.Trick>();
	
	public bool _canSelect;

	public GameObject _UILabelPrefab;
	public GameObject _namesUIContainer;
	public GameObject _selectionUIContainer;
	public GameObject _UISpritePrefab;
	public bool _firsTimeUpdate;
	Component[] _renderers;
	Component[] _renderersSkates;

	//CADENAS
	public GameObject _cadenasContainer;
	public GameObject _cadenasPrefab;
	public GameObject _cadenasPrefabPremium;

	public ParticleSystem _playerSelected;
	public Vector3 _decalageParticleSystem;

	public AudioClip _sonSelection;
	public AudioClip _sonSelectionLock;
	public AudioClip _sonExplosionUnlock;
	public AudioSource _source;


	//INAPP VENTE
	private int _objectVenteID = -2;
	public GameObject _backgroundDarkVente;
	public GameObject _backgroundVente;
	public GameObject _labelVente;
	public GameObject _closeVente;
	public GameObject _buyVente;
	public GameObject _explosionVente;
	public GameObject _cupcakesTotalLabel;
	private int _cupcakesTotal;
	private int _cupcakesPrice;
	private int _countInvoke;
	public GameObject _fxCupcakes;

	//POPUP
	public GameObject _darkBackgroundNP;
	public GameObject _backgroundNP;
	public GameObject _yesButtonNP;
	public GameObject _noButtonNP;
	public GameObject _labelTitleNP;
	public GameObject _labelNoAdsNP;
	public GameObject _labelAllLevelsNP;
	public GameObject _labelCharNP;
	public GameObject _labelMoreNP;

	//UnlockViaAd
	private int _elementToUnlockViaAd;

	public static InstantiateCarousselTricks _singleton;
    private int indexVal;

    void Awake()
	{
		_singleton = this;
		_scrollSize = GameObject.Find ("PanelTricks/ScrollContainer");
		
		_tricksContainer = GameObject.Find ("PanelTricks/TricksContainer");
		_tricksContainerSkates = GameObject.Find ("PanelTricks/TricksContainerSkates");
		_infoSelected = GameObject.Find ("InformationContainer").GetComponent<PersonalisationInformation> ();
		_allElements = GameObject.Find ("InformationContainer").GetComponent<AllUnlockableElements> ();
		_purchaser = GameObject.Find ("InformationContainer").GetComponent<Purchaser> ();
		
		
		_tricksChar = new GameObject[_allElements._listOfTricks.Count];
		_tricksSkates = new GameObject[_allElements._listOfTricks.Count];
		_tricksSelector = new GameObject[_allElements._listOfTricks.Count];
		_cadenas = new GameObject[_allElements._listOfTricks.Count];
		_labels = new GameObject[_allElements._listOfTricks.Count];
		
		for(int i = 0; i < _tricksChar.Length; ++i)
		{
			_listTricks.Add(_allElements._listOfTricks[i]);
		}
		
		_listTricks = _listTricks.OrderBy(x => x._position).ToList();
		_listTricks.Reverse();
		
		for(int i = 0; i < _tricksChar.Length; ++i) 
		{
			var _prefab = Resources.Load("Characters/"+"Angelo") as GameObject;
			
			_tricksChar[i] = Instantiate(_prefab, Vector3.zero, _tricksContainer.transform.rotation) as GameObject;
			_tricksChar[i].name = _listTricks[i]._trickName;
			
			var _prefabSkate = Resources.Load("Skates/"+"skate") as GameObject;
			_tricksSkates[i] = Instantiate(_prefabSkate, Vector3.zero, _tricksContainerSkates.transform.rotation) as GameObject;
			_tricksSkates[i].name = _listTricks[i]._trickName;
			
			Transform _go = _tricksChar [i].GetComponentInChildren<Renderer> ().transform;
			_go.gameObject.layer = 5;
			
			_tricksChar[i].AddComponent<BoxCollider>();
			_tricksChar[i].AddComponent<UIDragScrollView>();
			_tricksChar[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelTricks").GetComponent<UIScrollView>();
			_tricksChar[i].GetComponent<BoxCollider>().center = new Vector3(0,0.06f,0);
			_tricksChar[i].GetComponent<BoxCollider>().size = new Vector3(0.125f,0.1f,0.02f);
			
			_tricksSkates[i].AddComponent<UIDragScrollView>();
			_tricksSkates[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelTricks").GetComponent<UIScrollView>();
			
			var _UILabel = Instantiate(_UILabelPrefab, Vector3.zero, Quaternion.Euler(0,180,0)) as GameObject;
			_UILabel.transform.parent = _namesUIContainer.transform;
			_UILabel.transform.localScale = new Vector3 (1, 1, 1);
			_UILabel.transform.localEulerAngles = new Vector3(0,180,0); 
			_UILabel.GetComponent<UILabel>().text = Lang.Get(_listTricks[i]._trickName);
			
			_cadenas[i] = Instantiate(_cadenasPrefab, Vector3.zero, Quaternion.Euler(0,180,0)) as GameObject;
			_cadenas[i].transform.parent = _cadenasContainer.transform;
			_cadenas[i].transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			
			_labels[i] = _UILabel;
			//DEBLOCAGE
			if (_listTricks[i]._trickUnlocked)
			{
	
			}
			else
			{
				
				_cadenas[i].GetComponent<UISprite>().alpha = 1;
				_cadenas[i].GetComponent<BoxCollider>().enabled = true;
				_cadenas[i].GetComponent<UIButton>().enabled = false;
				if(_listTricks[i]._itemPrice == 0)
				{
					Destroy(_cadenas[i].transform.FindChild("ButtonUnlockItem").GetComponent<UIButton>().gameObject);
				}
				
				_UILabel.GetComponent<UILabel>().text = "???";
				
				
				_renderers = _tricksChar[i].GetComponentsInChildren<Renderer>();
				
				foreach(Renderer ren in _renderers)
				{
				}
				
				
				_renderersSkates = _tricksSkates[i].GetComponentsInChildren<Renderer>();
				
				foreach(Renderer ren in _renderersSkates)
				{
				}
			}
			
			_tricksChar [i].GetComponentInChildren<Animator> ().Play ("skate");
			_tricksChar [i].transform.parent = _tricksContainer.transform;
			_tricksChar[i].transform.localScale = new Vector3(_tricksChar[i].transform.localScale.x-4200, _tricksChar[i].transform.localScale.y-4200,_tricksChar[i].transform.localScale.z-4200);
			_tricksChar[i].GetComponent<BoxCollider>().size = new Vector3(0.2f,1,0.02f);
			_scrollSize.GetComponent<UISprite>().width = _scrollSize.GetComponent<UISprite>().width+450;
			_tricksChar [i].GetComponentInChildren<Animator> ().transform.localEulerAngles = new Vector3 (0, -70, 0);
			
			_tricksSkates[i].transform.parent = _tricksContainerSkates.transform;
			_tricksSkates [i].GetComponentInChildren<Animator> ().Play ("skate");
			_tricksSkates[i].transform.localScale = new Vector3(105,105,105);
			_tricksSkates [i].GetComponentInChildren<Transform> ().transform.localEulerAngles = new Vector3 (0, -70, 0);
			_tricksSkates [i].GetComponentInChildren<Animator> ().transform.eulerAngles = new Vector3 (0, -70, 0);
			
		}
		
		for(int i = 0; i < _tricksSelector.Length; ++i) 
			{
				_tricksSelector[i] = Instantiate(_UISpritePrefab, Vector3.zero, Quaternion.Euler(0,0,0)) as GameObject;
				_tricksSelector[i].transform.parent = _selectionUIContainer.transform;
				_tricksSelector[i].transform.localScale = new Vector3 (1, 1, 1);
				
				
			}
		for (var i = 0; i < _listTricks.Count; ++i) {
			var _index = System.Array.IndexOf(_tricksChar, GameObject.Find("PanelTricks/TricksContainer/" + _listTricks[i]._trickName ));
			
			_tricksSelector[_index].GetComponent<UISprite>().alpha = 0;
			if (_listTricks[i]._trickUnlocked)
			{
				_tricksSelector[i].GetComponent<UISprite>().alpha = 1;
			}
			
		}
		_scrollSize.transform.localPosition = new Vector3((_scrollSize.GetComponent<UISprite>().width-100)/2, _scrollSize.transform.position.y, _scrollSize.transform.position.z);
		_scrollSize.GetComponent<UISprite>().height = 500;

	}
	// Use this for initialization
	void Start ()
	{
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!_firsTimeUpdate)
		{
			_firsTimeUpdate = true;
			_selectionUIContainer.transform.localPosition = new Vector3(715, 1, 150);
			_cadenasContainer.transform.localPosition = new Vector3 (715, -30, -400);
			_tricksContainer.transform.localPosition = new Vector3(715, -123, 0);
			_namesUIContainer.transform.localPosition = new Vector3(715, 190, -4);
			_tricksContainerSkates.transform.localPosition = new Vector3(715, -138, 0);
			
			for (int i = 0; i < _tricksChar.Length; ++i) 
			{
				
				_tricksChar[i].GetComponentInChildren<Animator>().CrossFade("skate",.25f);
				_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
			}
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			StopCoroutine("SlideOrSelect");
			StartCoroutine("SlideOrSelect");
		}
		
		if (Input.GetMouseButtonUp (0)) {
			if (_canSelect) {
				
				RaycastHit hit;
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast(ray, out hit) && hit.collider != null) 
				{
					if (hit.collider.name != "Sprite(Clone)" && hit.collider.name != "ScrollContainer" && hit.collider.name != "Hats" && hit.collider.name != "Skates" && hit.collider.name != "Tricks" && hit.collider.name != "Character" && hit.collider.name != "Home" && hit.collider.name !="Label_Names(Clone)" && hit.collider.tag == "Chars") 
					{
						Debug.Log(hit.collider.name);
						ChooseCharacter (hit.collider.name);
					}
				
					//VENTE
					if(hit.collider.name == "Cadenas(Clone)")
					{
						GetComponent<CustomTracking>().PopUpAchat("Trick locked");
						ShowPopUpDeVente();
						if(_infoSelected._enableFXSounds)_source.PlayOneShot(_sonSelectionLock);
					}
					if(hit.collider.name == "ButtonUnlockItem")
					{
						Debug.Log(hit.collider.transform.name);
						var index = System.Array.IndexOf(_cadenas, hit.collider.transform.parent.gameObject);
						if(_listTricks[index]._itemPrice != 0)
						{
							Debug.Log("OBJECT: "+index);
							_elementToUnlockViaAd = index;
							ShowRewardedAd();
						}
					}
				}	
			}
		}

		if(System.DateTime.Now.CompareTo(SaveManager.singleton._minutesPourAdTricks.AddMinutes(30)) == 1 || System.DateTime.Now.CompareTo(SaveManager.singleton._minutesPourAdTricks.AddMinutes(30)) == 0)
		{
			for(int i = 0; i < _cadenas.Length; ++i)
			{
				try
				{
					_cadenas[i].transform.FindChild("ButtonUnlockItem").GetComponent<UIButton>().isEnabled = true;
					

					
					_cadenas[i].transform.FindChild("ButtonUnlockItem").transform.FindChild("Label").GetComponent<UILabel>().text = "Unlock for free";
				}
				catch{}
			}
		}
		else
		{
			for(int i = 0; i < _cadenas.Length; ++i)
			{
				try
				{
					float minutesLeft = 29 - System.DateTime.Now.Subtract(SaveManager.singleton._minutesPourAdTricks).Minutes;
					int seconds = 59 - System.DateTime.Now.Subtract(SaveManager.singleton._minutesPourAdTricks).Seconds;
					
					string strSeconds = "";
					if(seconds.ToString().Length < 2)strSeconds = "0";
					strSeconds = strSeconds+seconds.ToString();
					
					_cadenas[i].transform.FindChild("ButtonUnlockItem").GetComponent<UIButton>().isEnabled = false;
					
					_cadenas[i].transform.FindChild("ButtonUnlockItem").transform.FindChild("Label").GetComponent<UILabel>().text = ""+minutesLeft+":"+strSeconds+ " "+ Lang.Get("untilNew");
					
				}
				catch{}
			}
		}
		
	}
	
	public void ShowRewardedAd ()
	{
		#if UNITY_IPHONE || UNITY_ANDROID

		
		if (SaveManager.singleton._OFCad == true)
		{
			SaveManager.singleton._OFCad = false;
			
			ChartBoosted._singleton.ShowRewardedUnlockItem3();
		}
		else //Donc la dernière fois on a affiché l'OFC
		{
			if (Advertisement.IsReady("unlockItemAD"))
			{
				SaveManager.singleton._OFCad = true;
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show("unlockItemAD", options);
				//Donc on affiche l'ad;
			}
			else
			{
				SaveManager.singleton._OFCad = false;
				ChartBoosted._singleton.ShowRewardedUnlockItem3();
			}
		}
		#endif
	}
	public void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log ("The ad was successfully shown.");
				UnlockCharacterViaAdd();
				SaveManager.singleton._minutesPourAdTricks = System.DateTime.Now;

				break;
			case ShowResult.Skipped:
				//THIS IS WHEN U SKIP OPTION IS USED(ONLY FOR SKIPPABLE AD!)
				Debug.Log ("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
		}
	}
	
	IEnumerator delayOFCAD()
	{
		var _adOFC = GameObject.Find("UI Root/OFCAD");
		_adOFC.GetComponent<MobileMoviePlayer>().Play();
		yield return new WaitForSeconds(.25f);
		_adOFC.GetComponent<UIPanel>().alpha = 1;
	}

	public void UnlockCharacterViaAdd()
	{
		for(int i = 0; i < _allElements._listOfTricks.Count; ++i) 
		{
			if( _allElements._listOfTricks[i]._trickName == _listTricks[_elementToUnlockViaAd]._trickName) 
			{
				indexVal = i;	
			}
		}
		_allElements._listOfTricks[indexVal]._trickUnlocked = true;
		_listTricks[_elementToUnlockViaAd]._trickUnlocked = true;
		_allElements._unlockedTricks.Add(_allElements._listOfTricks[indexVal]._trickName);
		_allElements. DoUnlockCheck ();
		SaveManager.singleton.SaveGame();
		
		StartCoroutine(DoExplosionUnlockVenteAD());
	}


	#region UnlockVenteTricks WITH AD

	IEnumerator DoExplosionUnlockVenteAD()
	{
		yield return new WaitForSeconds(.15f);

		if(_infoSelected._enableFXSounds)
			_source.PlayOneShot(_sonExplosionUnlock);
		
		yield return new WaitForSeconds(.5f);
		
		try
		{
			var _explosionVenteFX = Instantiate(_explosionVente, Vector3.zero, Quaternion.Euler(0,0,0)) as GameObject;
			_explosionVenteFX.transform.position = _cadenas[_elementToUnlockViaAd].transform.position;
		}
		catch
		{}
		
		
		
		Destroy(_cadenas[_elementToUnlockViaAd].gameObject);
		
		//AnimationFini
		
		yield return new WaitForSeconds(.65f);
		
		_labels[_elementToUnlockViaAd].GetComponent<UILabel>().text = Lang.Get(_allElements._listOfTricks[indexVal]._trickName);
		ChooseCharacter(_allElements._listOfTricks[indexVal]._trickName);
		_objectVenteID = -2;
	}

	#endregion


	
	IEnumerator SlideOrSelect()
	{
		_canSelect = true;
		yield return new WaitForSeconds (.15f);
		_canSelect = false;
	}
	

	IEnumerator EndAnim(int k)
	{
		_tricksChar [k].GetComponentInChildren<Animator> ().Play ("prejump");
		_tricksSkates [k].GetComponentInChildren<Animator> ().Play ("skate");
		yield return new WaitForSeconds (.25f);
		_tricksChar [k].GetComponentInChildren<Animator> ().Play ("trick" + _listTricks [k]._characterTrick);
		_tricksSkates [k].GetComponentInChildren<Animator> ().Play ("trick" + _listTricks [k]._skateTrick);
		yield return new WaitForSeconds (.5f);
		
		for (var i = 0; i < _tricksChar.Length; ++i) 
		{
			if(!_tricksChar[i].GetComponentInChildren<Animator> ().GetCurrentAnimatorStateInfo(0).IsName("skate"))
			{
				_tricksChar[i].GetComponentInChildren<Animator>().CrossFade("land",.1f);
				_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
			}
		}
		yield return new WaitForSeconds (.5f);
		for (var i = 0; i < _tricksChar.Length; ++i) 
		{
			_tricksChar[i].GetComponentInChildren<Animator>().CrossFade("skate",.25f);
			_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
		}
	}
	public void ChooseCharacter(string _colName) 
	{
		if(gameObject.activeSelf)
		{
			if(_infoSelected._enableFXSounds)
				_source.PlayOneShot(_sonSelection);
			
			var index = System.Array.IndexOf(_tricksChar, GameObject.Find("PanelTricks/TricksContainer/" + _colName));
			if(_listTricks[index]._trickUnlocked)
			{
				if(_tricksSelector[index].GetComponent<UISprite>().alpha == 0)

				{
					for(int i = 0; i < _infoSelected._listOfTricksSelected.Count; ++i)
					{
						if(_infoSelected._listOfTricksSelected[i]._trickName == _colName)
						{
							_infoSelected._listOfTricksSelected.RemoveAt(i);
						}
					}
					Debug.Log("AddingToList");
					_infoSelected._listOfTricksSelected.Add(_listTricks[index]);
					Debug.Log("ADDED"+_infoSelected._listOfTricksSelected.Count);
					
					var _particles = (ParticleSystem)Instantiate(_playerSelected,(_tricksChar[index].transform.position+_decalageParticleSystem), _tricksChar[index].transform.rotation);
					for (var i = 0; i < _tricksChar.Length; ++i) 
					{
						_tricksChar[i].GetComponentInChildren<Animator>().Play("skate");
						_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
					}
					_tricksSelector[index].GetComponent<UISprite>().alpha = 1;
					StopCoroutine(EndAnim(0));
					StartCoroutine(EndAnim(index));
					SaveManager.singleton.SaveGame();
				}
				else
				{
					if(_tricksSelector[index].GetComponent<UISprite>().alpha == 1 && _infoSelected._listOfTricksSelected.Count > 1)
					{
						Debug.Log("REMOVE");
						for(int i = 0; i < _infoSelected._listOfTricksSelected.Count; ++i)
						{
							if(_infoSelected._listOfTricksSelected[i]._trickName == _colName)
							{
								_infoSelected._listOfTricksSelected.RemoveAt(i);
							}
						}
						_tricksSelector[index].GetComponent<UISprite>().alpha = 0;
						Debug.Log("REMOVED"+_infoSelected._listOfTricksSelected.Count);
						
						
						SaveManager.singleton.SaveGame();
					}
				}
			}
		}
	}


	#region UnlockPopUpVente

	//OPENING PANEL;

	public void OpenPopUpVente(int ObjectID)
	{
		Debug.Log("OBJECT: "+ObjectID);
		if(_infoSelected._enableFXSounds)
			_source.PlayOneShot(_sonSelection);
		
		if(SaveManager.singleton._totalCupcakes >= _listTricks[ObjectID]._itemPrice)
		{
			_labelVente.GetComponent<UILabel>().text = Lang.Get("VenteObj1")+Lang.Get(_listTricks[ObjectID]._trickName)+Lang.Get("VenteObj2")+_listTricks[ObjectID]._itemPrice+Lang.Get("VenteObj3");
			
			_buyVente.transform.DOScale(1,.125f).SetEase(Ease.OutSine).SetDelay(.125f);
			_objectVenteID = ObjectID;
		}
		else 
		{
			_labelVente.GetComponent<UILabel>().text = Lang.Get("PasVente1")+Lang.Get(_listTricks[ObjectID]._trickName)+Lang.Get("PasVente2");
		}
		
		DOTween.ToAlpha(() => _backgroundDarkVente.GetComponent<UISprite>().color, x => _backgroundDarkVente.GetComponent<UISprite>().color = x, 0.75f,.15f);
		
		_backgroundDarkVente.GetComponent<BoxCollider>().isTrigger = false;

		_backgroundVente.transform.DOScale(1,.25f).SetEase(Ease.OutSine);
		
		_labelVente.transform.DOScale(1,.125f).SetEase(Ease.OutSine).SetDelay(.125f);
		
		DOTween.ToAlpha(() => _labelVente.GetComponent<UILabel>().color, x => _labelVente.GetComponent<UILabel>().color = x, 1,.15f).SetDelay(.125f);
		
		
		_closeVente.transform.DOScale(1,.125f).SetEase(Ease.OutSine).SetDelay(.125f);

		
		
	}
	
	//CLOSING PANEL;
	public void ClosePopUpVente()
	{
		_objectVenteID = -2;
		
		DOTween.ToAlpha(() => _backgroundDarkVente.GetComponent<UISprite>().color, x => _backgroundDarkVente.GetComponent<UISprite>().color = x, 0,.15f);
		_backgroundDarkVente.GetComponent<BoxCollider>().isTrigger = true;
		
		_backgroundVente.transform.DOScale(0,.075f).SetEase(Ease.InSine);
		
		_labelVente.transform.DOScale(0,.15f).SetEase(Ease.InSine);
		
		DOTween.ToAlpha(() => _labelVente.GetComponent<UILabel>().color, x => _labelVente.GetComponent<UILabel>().color = x, 0,.15f);
		
		_closeVente.transform.DOScale(0,.15f).SetEase(Ease.InSine);
		_buyVente.transform.DOScale(0,.15f).SetEase(Ease.InSine);
		
	}
	public void ClosePopUpVenteValidation()
	{
		DOTween.ToAlpha(() => _backgroundDarkVente.GetComponent<UISprite>().color, x => _backgroundDarkVente.GetComponent<UISprite>().color = x, 0,.15f);
		_backgroundDarkVente.GetComponent<BoxCollider>().isTrigger = true;
		
		_backgroundVente.transform.DOScale(0,.075f).SetEase(Ease.InSine);
		
		_labelVente.transform.DOScale(0,.15f).SetEase(Ease.InSine);
		
		DOTween.ToAlpha(() => _labelVente.GetComponent<UILabel>().color, x => _labelVente.GetComponent<UILabel>().color = x, 0,.15f);
		
		_closeVente.transform.DOScale(0,.15f).SetEase(Ease.InSine);
		
		_buyVente.transform.DOScale(0,.15f).SetEase(Ease.InSine);
	}
	
	public void ValidateAchatVente()
	{
		
		if(_objectVenteID != -2)
		{
			Debug.Log ("BUY");
			for(int i = 0; i < _allElements._listOfTricks.Count; ++i) 
			{
				if( _allElements._listOfTricks[i]._trickName == _listTricks[_objectVenteID]._trickName) 
				{
					indexVal = i;	
				}
			}
			_allElements._listOfTricks[indexVal]._trickUnlocked = true;
			_listTricks[_objectVenteID]._trickUnlocked = true;
			_allElements._unlockedTricks.Add(_allElements._listOfTricks[indexVal]._trickName);
			_allElements. DoUnlockCheck ();
			SaveManager.singleton.SaveGame();

			GetComponent<CustomTracking>().PremiumItemUnlock("Tricks",_allElements._listOfTricks[indexVal]._trickName);
			StartCoroutine(DoExplosionUnlockVente());

		}	
	}

	IEnumerator DoExplosionUnlockVente()
	{
		yield return new WaitForSeconds(.15f);
		ClosePopUpVenteValidation();

		if(_infoSelected._enableFXSounds)
			_source.PlayOneShot(_sonExplosionUnlock);
		
		_cupcakesTotal = SaveManager.singleton._totalCupcakes;
		_cupcakesPrice = _allElements._listOfTricks[indexVal]._itemPrice;
		_countInvoke = 0;
		InvokeRepeating("AdValue", 0.25f, 0.1f);

		yield return new WaitForSeconds(.5f);

		var _explosionVenteFX = Instantiate(_explosionVente, Vector3.zero, Quaternion.Euler(0,0,0)) as GameObject;
		_explosionVenteFX.transform.position = _cadenas[_objectVenteID].transform.position;

		Destroy(_cadenas[_objectVenteID].gameObject);
		
		//AnimationFini
		
		yield return new WaitForSeconds(.65f);

		ChooseCharacter(_allElements._listOfTricks[indexVal]._trickName);
		_objectVenteID = -2;
	}
	
	void AdValue()
	{
		_cupcakesTotalLabel.GetComponentInChildren<UILabel>().transform.DOScale(.5f,.075f).SetEase(Ease.InSine);
		_cupcakesTotalLabel.GetComponentInChildren<UILabel>().transform.DOScale(1,.15f).SetEase(Ease.OutSine).SetDelay(.1f);
		
		
		_cupcakesTotal -= (_cupcakesPrice/15);

		_cupcakesTotalLabel.GetComponentInChildren<UILabel>().text = ""+_cupcakesTotal;
		
		
		
		var _fxCupcake = Instantiate(_fxCupcakes, Vector3.zero, Quaternion.Euler(0,0,0)) as GameObject;
		_fxCupcake.transform.position = _cupcakesTotalLabel.GetComponentInChildren<UILabel>().transform.position + Vector3.forward * 5;
		
		_countInvoke ++;
		if(_countInvoke >= 15)
		{
			CancelInvoke("AdValue");
			
			SaveManager.singleton._totalCupcakes -= _cupcakesPrice;
			_cupcakesTotalLabel.GetComponentInChildren<UILabel>().text = ""+SaveManager.singleton._totalCupcakes;
		}
	}
	
	#endregion


	#region PopUPDeVente
	void ShowPopUpDeVente()
	{
		
		DOTween.ToAlpha(() => _darkBackgroundNP.GetComponent<UISprite>().color, x => _darkBackgroundNP.GetComponent<UISprite>().color = x, 0.75f,.1f);
		
		
		_backgroundNP.transform.DOScale(1,.25f).SetEase(Ease.InOutSine);
		
		
		_labelTitleNP.GetComponent<UILabel>().text = Lang.Get("PubAchat1");
		_labelNoAdsNP.GetComponent<UILabel>().text = Lang.Get("PubAchat2");
		_labelAllLevelsNP.GetComponent<UILabel>().text = Lang.Get("PubAchat3");
		_labelCharNP.GetComponent<UILabel>().text = Lang.Get("PubAchat4");
		_labelMoreNP.GetComponent<UILabel>().text = Lang.Get("PubAchat5");

		_labelTitleNP.transform.DOScale(1,.5f).SetEase(Ease.OutElastic).SetDelay(.2f);
		
		_labelNoAdsNP.transform.DOScale(1,.25f).SetEase(Ease.OutElastic).SetDelay(.2f+.45f);

		_labelAllLevelsNP.transform.DOScale(1,.25f).SetEase(Ease.OutElastic).SetDelay(.2f+.555f);

		_labelCharNP.transform.DOScale(1,.25f).SetEase(Ease.OutElastic).SetDelay(.2f+.66f);
		
		_labelMoreNP.transform.DOScale(1,.25f).SetEase(Ease.OutElastic).SetDelay(.2f+.765f);
		
		_yesButtonNP.transform.DOScale(1,.5f).SetEase(Ease.OutElastic).SetDelay(.2f+.85f);
		
		
		
		_noButtonNP.transform.DOScale(1,.25f).SetEase(Ease.OutSine).SetDelay(.2f+.85f);
		
		
		
	}
	
	public void PurchaseCompleteGame()
	{
		_purchaser.BuyTheCompleteGame();
	}
	#endregion

	
}
