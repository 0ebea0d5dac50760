/*
 * Runs the in-level HUD. Init picks a tutorial or the objectives start menu by scene name, and the
 * level begins only after the objective panels finish appearing and the player presses W, N, the
 * start button or push. Score feedback is a chain of DOTween callbacks: SetLabelPlaquage shows the
 * rating, FadeLabelPlaquage swaps to the final score, FadeFinalScore counts the total up, and
 * EndTrick and EndTotalScore clear the flags that Update and ShowLabelScore read. Update polls
 * every frame for the collectable count, the total-score tween state, the level timer, objective
 * flashes and heart counters. A collectable objective is tracked through _typeObject, _indexObj
 * and _countObj, and is shown only while its save flag for this scene is false.
 */
using UnityEngine;
using DG.Tweening;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// Rating label shown by SetLabelPlaquage; its fade-in tween starts the rest of the score
	/// sequence through FadeLabelPlaquage.
	/// </summary>
	public UILabel labelPlaquage;
	public UILabel labelScore;
	public UILabel labelMult;
	public UILabel labelFinalScore;
	public UILabel labelTotalScore;
	public UILabel labelCupcake;
	public UILabel labelTimerLevel;
	public UILabel labelCombo;
	public UILabel labelComboTxt;
	
	/// <summary>
	/// Cleared by SetLabelPlaquage and set again by EndTrick (and by Init). While it is false,
	/// ShowLabelScore leaves the score labels alone so they don't overlap the running rating
	/// sequence.
	/// </summary>
	public bool okShowScore;
	/// <summary>
	/// True while FadeFinalScore's total-score tween runs. Update reads it every frame to grow the
	/// total label, play the counting sound and refresh its text.
	/// </summary>
	public bool onTweenTotalScore;
	
	/// <summary>
	/// Set when the last objective panel finishes its intro tween. While it is true, the first W/N
	/// key, HideObjectivesOnButtonPress or PushPressDown starts the level and clears it, so the
	/// start happens only once.
	/// </summary>
	public bool onWaitAfterObjectives;
	
	/// <summary>
	/// The three panels pair by index with objectives[0], [1] and [2], and are reused for both the
	/// start menu and the end menu.
	/// </summary>
	public UIObjective panelObj1;
	public UIObjective panelObj2;
	public UIObjective panelObj3;
	
	public GameObject miniPanelObj;
	
	/// <summary>
	/// Bitmap fonts applied by SetLabelPlaquage for ratings 0, 1 and 2 respectively.
	/// </summary>
	public UIFont _passableFont;
	public UIFont _bienFont;
	public UIFont _parfaitFont;
	
	private UISprite background1;
	private UISprite background2;
	private UISprite background3;
	
	private UISprite angelo1;
	private UISprite angelo2;
	private UISprite angelo3;
	private UISprite angelo4;
	
	private UISprite buttonCloseTuto;
	
	private UILabel label1;
	private UILabel label2;
	private UILabel label3;
	private UILabel labelAction1;
	private UILabel labelAction2;
	private UILabel labelAction3;
	private UILabel labelAction4;
	
	private UILabel labelActionButton1;
	private UILabel labelActionButton2;
	private UILabel labelActionButton3;
	
	private UILabel labelEasy;
	private UILabel labelNormal;

	private GameObject fakeButton1;
	private GameObject fakeButton2;
	
	private UISprite buttonPlay;
	
	public ParticleSystem _flashParticles;
	/// <summary>
	/// Bit mask of objectives already flashed in Update: bit 1 is objective 0, 2 is objective 1 and
	/// 4 is objective 2, so a value of 5 means objectives 0 and 2 have flashed.
	/// </summary>
	private int _flashedObjectives = 0;

    public ParticleSystem _particleComboGood;
    public ParticleSystem _particleComboPerfect;

    public ParticleSystem _particleCombo;

    /// <summary>
    /// Prefabs are instantiated at the matching ParticleSystem's position and rotation. The copies
    /// are not stored anywhere in this class.
    /// </summary>
    public GameObject _particlePrefabFlash;
    public GameObject _particlePrefabComboGood;
    public GameObject _particlePrefabComboPerfect;
    public GameObject _particlePrefabCombo;
	
	private Vector3 _labelTotalScorePosition;
	
	public GameObject _pushButtonGB;
	public GameObject _jumpButtonGB;
	public GameObject _pauseButtonGB;
	public GameObject _labelCupackeGB;
	public GameObject _labelTotalScoreGB;
	public GameObject _collectableObjectifPanel;
	public GameObject _assetToCollect;
	public GameObject _objCount;
	/// <summary>
	/// The collected count and the count that completes the collectable objective. Update writes
	/// _countObj to _objCount's label, and reaching _countObjMax exactly hides the counter.
	/// </summary>
	public int _countObj = 0;
	public int _countObjMax =0;
	public GameObject _objCountTotal;
	public GameObject _obj1GO;
	public GameObject _obj2GO;
	public GameObject _obj3GO;
	/// <summary>
	/// Item type of the last objective object that carries an ObjGetXItem. Empty means no
	/// collectable counter is used in this level.
	/// </summary>
	public string _typeObject = string.Empty;
	/// <summary>
	/// Index (0 to 2) of that objective, used to look up its saved completion flag. It stays 0 when
	/// only Obj1 has an ObjGetXItem.
	/// </summary>
	private int _indexObj = 0;
	
	/// <summary>
	/// Hearts panel labels, found at the end of Init and rewritten by Update every frame.
	/// </summary>
	UILabel _timeHeartsLabel;
	UILabel _countHeartsLabel;

	/// <summary>
	/// Must run before Update, which dereferences the hearts labels and the objective data set up
	/// here. setLabelMode runs first, and buttonPlay is looked up before any InitStartMenu call.
	/// </summary>
	public void Init () {
        setLabelMode();
		// Rating, multiplier, final score and score labels start invisible until SetLabelPlaquage
		// or ShowLabelScore raises them.
		labelPlaquage.alpha = 0;
		labelMult.alpha = 0;
		labelFinalScore.alpha = 0;
		labelScore.alpha = 0;
		
		labelCombo.alpha = 0;
		labelComboTxt.alpha = 0;
		
		_labelTotalScorePosition = labelTotalScore.transform.position;
		
		okShowScore = true;
		
		// Needed before InitStartMenu below, which sets buttonPlay's scale and alpha.
		buttonPlay = transform.Find("ObjHUD/StartGame").GetComponent<UISprite>();
		
		R.get.player.InitUIRef();
		
		Debug.Log (Camera.main.aspect);
		
		// Narrower screens pass this test and get the collectable panel moved inward: 4:3 (1.33)
		// and 3:2 (1.5) pass, while 16:9 (1.78) does not.
		if(Camera.main.aspect <=1.55f)
		{
			_collectableObjectifPanel.transform.localPosition = new Vector3(-100f,27.3f,0f);
		}
		
		// Scene "M1N1" shows a two-card tutorial, "M1N2" and "M1N3" show a one-card tutorial, and
		// any other scene goes straight to the start menu. The tutorial paths still call
		// InitStartMenu so the panels stay hidden until CloseTuto calls ShowStartMenu.
		if(Application.loadedLevelName =="M1N1")
		{
			InitStartMenu();
			
			background1 = transform.Find("Tuto/Background1").GetComponent<UISprite>();
			background2 = transform.Find("Tuto/Background2").GetComponent<UISprite>();
			
			label1 = transform.Find("Tuto/Label1").GetComponent<UILabel>();
			label2 = transform.Find("Tuto/Label2").GetComponent<UILabel>();
			
			labelAction1 = transform.Find("Tuto/LabelAction1").GetComponent<UILabel>();
			labelAction2 = transform.Find("Tuto/LabelAction2").GetComponent<UILabel>();
			
			fakeButton1 = transform.Find("Tuto/ButtonAction1").gameObject;
			fakeButton2 = transform.Find("Tuto/ButtonAction2").gameObject;
			
			buttonCloseTuto = transform.Find("Tuto/ButtonPlay").GetComponent<UISprite>();
			
			// Scene labels hold keys that Lang.Get replaces with the translated text, so each
			// label is translated exactly once here.
			label1.text = Lang.Get(label1.text);
			label2.text = Lang.Get(label2.text);
			labelAction1.text = Lang.Get(labelAction1.text);
			labelAction2.text = Lang.Get(labelAction2.text);
			
			// ShowTuto1 needs background2, label2, labelAction2 and fakeButton2, and only this
			// branch looks them up.
			ShowTuto1();
		}
		else if(Application.loadedLevelName =="M1N2" ||Application.loadedLevelName =="M1N3")
		{
			InitStartMenu();
			
			background1 = transform.Find("Tuto/Background1").GetComponent<UISprite>();
			
			label1 = transform.Find("Tuto/Label1").GetComponent<UILabel>();
			label2 = transform.Find("Tuto/Label2").GetComponent<UILabel>();
			
			labelAction1 = transform.Find("Tuto/LabelAction1").GetComponent<UILabel>();
			
			fakeButton1 = transform.Find("Tuto/ButtonAction1").gameObject;
			
			buttonCloseTuto = transform.Find("Tuto/ButtonPlay").GetComponent<UISprite>();
			
			label1.text = Lang.Get(label1.text);
			label2.text = Lang.Get(label2.text);
			labelAction1.text = Lang.Get(labelAction1.text);
			
			// ShowTuto2 uses only the single-card fields found in this branch.
			ShowTuto2();
		}
		else
		{
			InitStartMenu();
			ShowStartMenu();
		}
		
		// Repeats the lookup until the time label is found. GameObject.Find returns only active
		// objects.
		while(_timeHeartsLabel ==null)
		{
			_timeHeartsLabel = GameObject.Find ("UI Root/EndLevelUI/heartsPanel/LabelTime").GetComponent<UILabel>();
			_countHeartsLabel = GameObject.Find ("UI Root/EndLevelUI/heartsPanel/LabelHeartCount").GetComponent<UILabel>();
		}
	}
	
	/// <summary>
	/// Hides each card element at once, then schedules its entrance on a running delay. Each
	/// SetDelay(delay += x) uses the already increased value. In the narrow-aspect branch the first
	/// card gets .8, 1.2, 1.6, 2.0, 2.4 and 2.8 seconds, the second card 3.2 to 4.4, and the close
	/// button 5.6.
	/// </summary>
	private void ShowTuto1()
	{
		Debug.Log (Camera.main.aspect);
		
		// Mirrors the whole tutorial group horizontally by giving the parent of background1 an x
		// scale of -1.
		if(Lang.currentLang=="ar")
		{
			background1.transform.parent.transform.localScale = new Vector3(-1f,1f,1f);
		}
		
		// Narrow screens get hand-placed positions and target scales of .9 and .75 instead of 1.
		if(Camera.main.aspect <=1.55f)
		{
			background1.transform.localPosition = new Vector3(-248f,68f,0f);
			labelAction1.transform.localPosition = new Vector3(-163f,77f,0f);
			label1.transform.localPosition = new Vector3(-377f,150f,0f);
			label2.transform.localPosition = new Vector3(121f,150f,0f);
			labelAction2.transform.localPosition = new Vector3(326f,77f,0f);
			background2.transform.localPosition = new Vector3(245f,68f,0f);
			fakeButton1.transform.localPosition = new Vector3(-373f,37f,0f);
			fakeButton2.transform.localPosition = new Vector3(126f,37f,0f);
			
			// Zero-duration alpha tweens drop these elements to alpha 0 before their delayed
			// fade-ins. The small starting scales let the OutBack scale-ups pop.
			DOTween.ToAlpha(() =>  background1.color, x => background1.color = x, 0, 0);
			DOTween.ToAlpha(()=>  label1.color, x =>  label1.color = x, 0, 0);
			DOTween.ToAlpha(()=>  labelAction1.color, x =>  labelAction1.color = x, 0, 0);
			background1.transform.localScale = new Vector3(.3f,.3f,.3f);
			fakeButton1.transform.localScale = new Vector3(0,0,0);
			labelAction1.transform.localScale = Vector3.zero;
		   
			DOTween.ToAlpha(() =>  background2.color, x => background2.color = x, 0, 0);
			DOTween.ToAlpha(()=>  labelActionButton2.color, x =>  labelActionButton2.color = x, 0, 0);
			DOTween.ToAlpha(()=> label2.color, x => label2.color = x, 0, 0);
			DOTween.ToAlpha(()=>  labelAction2.color,x => labelAction2.color = x, 0, 0);
			background2.transform.localScale = new Vector3(.3f,.3f,.3f);
			fakeButton2.transform.localScale = new Vector3(0,0,0);
			labelAction2.transform.localScale = Vector3.zero;
			
			buttonCloseTuto.transform.localScale = new Vector3(-.3f,.3f,.3f);
			DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 0, 0);
			
			float delay = .8f;
			background1.transform.DOScale(.9f,0.4f).SetEase(Ease.OutBack).SetDelay(delay);
			DOTween.ToAlpha(()=> background1.color, x =>  background1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> labelAction1.color, x => labelAction1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> labelActionButton1.color, x => labelActionButton1.color = x, 1, 0.2f).SetEase(Ease.OutSine).SetDelay(delay += .4f);
			
			DOTween.ToAlpha(()=> label1.color, x => label1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay += .4f);
			fakeButton1.transform.DOScale(.75f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			// Under the mirrored parent (x scale -1), an x scale of -.75 gives a net positive .75,
			// so the text is not shown reversed.
			labelAction1.transform.DOScaleX((Lang.currentLang=="ar")?-.75f:.75f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			labelAction1.transform.DOScaleY(.75f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			
			background2.transform.DOScale(.9f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			DOTween.ToAlpha(()=> background2.color, x => background2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> label2.color, x => label2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> labelAction2.color, x => labelAction2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			fakeButton2.transform.DOScale(.75f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			labelAction2.transform.DOScaleX((Lang.currentLang=="ar")?-.75f:.75f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			labelAction2.transform.DOScaleY(.75f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			
			// Adding 1.2 to the 4.4 reached above holds the close button back until 5.6 seconds,
			// after both cards are in.
			buttonCloseTuto.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += 1.2f);
			DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
		}
		else
		{
			DOTween.ToAlpha(() =>  background1.color, x => background1.color = x, 0, 0);
			DOTween.ToAlpha(()=>  labelActionButton1.color, x =>  labelActionButton1.color = x, 0, 0);
			DOTween.ToAlpha(()=>  label1.color, x =>  label1.color = x, 0, 0);
			DOTween.ToAlpha(()=>  labelAction1.color, x =>  labelAction1.color = x, 0, 0);
			background1.transform.localScale = new Vector3(.3f,.3f,.3f);
			fakeButton1.transform.localScale = new Vector3(0,0,0);
			labelAction1.transform.localScale = Vector3.zero;
		   
			DOTween.ToAlpha(() =>  background2.color, x => background2.color = x, 0, 0);
			DOTween.ToAlpha(()=>  label2.color, x =>  label2.color=x, 0, 0);
			DOTween.ToAlpha(()=>  labelAction2.color, x => labelAction2.color = x, 0, 0);
			background2.transform.localScale = new Vector3(.3f,.3f,.3f);
			fakeButton2.transform.localScale = new Vector3(0,0,0);
			labelAction2.transform.localScale = Vector3.zero;
			
			buttonCloseTuto.transform.localScale = new Vector3(.3f,.3f,.3f);
			DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 0, 0);
			
			// Running delay for the wide layout: .8 for the first card, 1.2 to 2.4 for its parts,
			// 2.8 to 3.6 for the second card, then adding 1.2 gives 4.8 for the close button.
			float delay = .8f;
			background1.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay); 
			DOTween.ToAlpha(()=> background1.color, x =>  background1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> labelAction1.color, x => labelAction1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> labelActionButton1.color, x => labelActionButton1.color = x, 1, 0.2f).SetEase(Ease.OutSine).SetDelay(delay += .4f);
			
			DOTween.ToAlpha(()=> label1.color, x => label1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay += .4f);
			fakeButton1.transform.DOScale(1,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			labelAction1.transform.DOScale(1,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			
			background2.transform.DOScale(1,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			DOTween.ToAlpha(()=> background2.color, x => background2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> label2.color, x => label2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=> labelAction2.color, x => labelAction2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
			fakeButton2.transform.DOScale(1,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			labelAction2.transform.DOScale(1,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
			
			// Under "ar" the close button tweens to a uniform scale of -1 instead of 1. DOScale
			// with a single float sets all three axes.
			if(Lang.currentLang=="ar")
			{
				buttonCloseTuto.transform.DOScale(-1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += 1.2f);			
				DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 1, 0.4f).SetEase(Ease.OutSine).SetDelay(delay);
			}
			else
			{
				buttonCloseTuto.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += 1.2f);
				DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 1, 0.4f).SetEase(Ease.OutSine).SetDelay(delay);
			}
		}
	}
	
	/// <summary>
	/// Single-card variant. background1, label1, the fake button, labelAction1 and label2 come in
	/// at .8, 1.2, 1.6 and 2.0 seconds. The close button follows at 2.95, after the extra .95.
	/// </summary>
	private void ShowTuto2()
	{
		if(Lang.currentLang=="ar")
		{
			background1.transform.parent.transform.localScale = new Vector3(-1f,1f,1f);
		}
		
		Debug.Log (Camera.main.aspect);
		
		DOTween.ToAlpha(() =>  background1.color, x => background1.color = x, 0, 0);
		DOTween.ToAlpha(()=>  label1.color, x =>  label1.color = x, 0, 0);
		DOTween.ToAlpha(()=>  labelAction1.color, x =>  labelAction1.color = x, 0, 0);
		background1.transform.localScale = new Vector3(.3f,.3f,.3f);
		fakeButton1.transform.localScale = new Vector3(0,0,0);
		
		DOTween.ToAlpha(()=> label2.color, x => label2.color = x, 0, 0);
		
		buttonCloseTuto.transform.localScale = new Vector3(.3f,.3f,.3f);
		DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 0, 0);
		
		float delay = .8f;
		background1.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay);
		DOTween.ToAlpha(()=> background1.color, x =>  background1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
		
		DOTween.ToAlpha(()=> label1.color, x => label1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay += .4f);
		fakeButton1.transform.DOScale(1,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .4f);
		DOTween.ToAlpha(()=> labelAction1.color, x => labelAction1.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay += .4f);
		DOTween.ToAlpha(()=> label2.color, x => label2.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
		
		if(Lang.currentLang=="ar")
		{
			buttonCloseTuto.transform.DOScale(-1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .95f);			
			DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
		}
		else
		{
			buttonCloseTuto.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(delay += .95f);
			DOTween.ToAlpha(() => buttonCloseTuto.color, x => buttonCloseTuto.color = x, 1, 0.25f).SetEase(Ease.OutSine).SetDelay(delay);
		}
	}
	
	/// <summary>
	/// Assigns 16 as the highest unlocked level on the shared SaveManager instance.
	/// </summary>
	public void UnlockUpToLevel16()
	{
		SaveManager.singleton._maxLevelUnlocked = 16;
	}
	
	/// <summary>
	/// Fades every tutorial element to 0 over .1s and deactivates the close and fake buttons so
	/// they stop taking input. After .2s it shows the objectives start menu. In scenes other than
	/// "M1N1", "M1N2" and "M1N3" it does nothing.
	/// </summary>
	public void CloseTuto()
	{
		if(Application.loadedLevelName =="M1N1")
		{
			float delay = 0;
			DOTween.ToAlpha(()=>  labelActionButton1.color, x =>  labelActionButton1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  background1.color, x => background1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  angelo1.color, x => angelo1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  label1.color, x =>  label1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  labelAction1.color, x =>  labelAction1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			
			DOTween.ToAlpha(()=>  labelActionButton2.color, x =>  labelActionButton2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  background2.color, x => background2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  angelo2.color, x => angelo2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  label2.color, x =>  label2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  labelAction2.color, x =>  labelAction2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			
			DOTween.ToAlpha(()=>  labelActionButton3.color, x =>  labelActionButton3.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  background3.color, x => background3.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  angelo3.color, x => angelo3.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  labelAction3.color, x =>  labelAction3.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  labelAction4.color, x =>  labelAction4.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  angelo4.color, x => angelo4.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  label3.color, x =>  label3.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			
			buttonCloseTuto.gameObject.SetActive(false);
			fakeButton1.SetActive(false);
			fakeButton2.SetActive(false);

			// The .2s wait lets the .1s fades finish before the objective panels start scaling in.
			DOVirtual.DelayedCall(.2f, ShowStartMenu);
		}
		else if(Application.loadedLevelName =="M1N2" ||Application.loadedLevelName =="M1N3")
		{
			float delay = 0;
			
			DOTween.ToAlpha(()=>  labelActionButton1.color, x =>  labelActionButton1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  background1.color, x => background1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  angelo1.color, x => angelo1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  label1.color, x =>  label1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  labelAction1.color, x =>  labelAction1.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			
			DOTween.ToAlpha(()=>  labelActionButton2.color, x =>  labelActionButton2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(() =>  angelo2.color, x => angelo2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			DOTween.ToAlpha(()=>  label2.color, x =>  label2.color = x, 0, 0.1f).SetEase(Ease.OutSine).SetDelay(delay);
			
			buttonCloseTuto.gameObject.SetActive(false);
			fakeButton1.SetActive(false);

			DOVirtual.DelayedCall(.2f, ShowStartMenu);
		}
	}
	
	/// <summary>
	/// Prepares the start menu in its hidden state and sets up the collectable counter. It requires
	/// objManager to hold at least three objectives and the scene to contain ObjectiveManager/Obj1
	/// to Obj3. Panels, check marks and the play button start invisible so ShowStartMenu and
	/// ValidateObjectives can animate them in.
	/// </summary>
	private void InitStartMenu()
	{
		
		panelObj1.labelObjective.text = R.get.objManager.objectives[0].desc;
		panelObj2.labelObjective.text = R.get.objManager.objectives[1].desc;
		panelObj3.labelObjective.text = R.get.objManager.objectives[2].desc;
		
		panelObj1.checkYes.alpha = 0;
		panelObj2.checkYes.alpha = 0;
		panelObj3.checkYes.alpha = 0;
		
		panelObj1.checkNo.alpha = 0;
		panelObj2.checkNo.alpha = 0;
		panelObj3.checkNo.alpha = 0;
		
		panelObj1.transform.localScale = new Vector3(0,0,0);
		panelObj2.transform.localScale = new Vector3(0,0,0);
		panelObj3.transform.localScale = new Vector3(0,0,0);
		
		buttonPlay.transform.localScale = new Vector3(.3f,.3f,.3f);
		DOTween.ToAlpha(() =>  buttonPlay.color, x => buttonPlay.color = x, 0, 0);
		
		_obj1GO = GameObject.Find("ObjectiveManager/Obj1");
		_obj2GO = GameObject.Find("ObjectiveManager/Obj2");
		_obj3GO = GameObject.Find("ObjectiveManager/Obj3");
		
		// The three checks run in order, so when several objective objects have an ObjGetXItem the
		// last one wins. For example, with Obj1 and Obj3 both set, _typeObject, _indexObj = 2 and
		// _countObjMax all come from Obj3.
		if(_obj1GO.GetComponent<ObjGetXItem>() !=null)
		{
			_typeObject = _obj1GO.GetComponent<ObjGetXItem>()._itemType;
			// _objCountTotal shows " / N" beside the live count, for example " / 5" for five
			// items.
			_objCountTotal.GetComponent<UILabel>().text = " / "+_obj1GO.GetComponent<ObjGetXItem>().items.Count;
			_countObjMax = _obj1GO.GetComponent<ObjGetXItem>().items.Count;
		}
			
		if(_obj2GO.GetComponent<ObjGetXItem>() !=null)
		{
			_typeObject = _obj2GO.GetComponent<ObjGetXItem>()._itemType;
			_indexObj = 1;
			_objCountTotal.GetComponent<UILabel>().text = " / "+_obj2GO.GetComponent<ObjGetXItem>().items.Count;
			_countObjMax = _obj2GO.GetComponent<ObjGetXItem>().items.Count;
		}
		
		if(_obj3GO.GetComponent<ObjGetXItem>() !=null)
		{
			_typeObject = _obj3GO.GetComponent<ObjGetXItem>()._itemType;
			_indexObj = 2;
			_objCountTotal.GetComponent<UILabel>().text = " / "+_obj3GO.GetComponent<ObjGetXItem>().items.Count;
			_countObjMax = _obj3GO.GetComponent<ObjGetXItem>().items.Count;
		}
		
		//hide everything first
		_assetToCollect.transform.localScale = new Vector3(0,0,0);
		_objCount.transform.localScale = new Vector3(0,0,0);
		_objCountTotal.transform.localScale = new Vector3(0,0,0);
		
		// The collectable icon is built only while that objective is not yet saved as completed
		// for this scene. It is parented under _assetToCollect, which stays at scale 0 until
		// HideObjectives.
		if(_typeObject!=string.Empty && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][_indexObj]==false)
		{
			// Each known item type loads its own prefab from Resources, with an offset, rotation
			// and scale fitted to the icon slot. Any other type falls back to the Battery prefab
			// at a slightly different offset.
			if(_typeObject=="Piles")
			{
				GameObject goCopy = GameObject.Instantiate(Resources.Load("ObjectivesAssets/Battery")) as GameObject;
				goCopy.transform.parent = _assetToCollect.transform;
				goCopy.transform.localPosition = new Vector3(28.7f,2,0);
				goCopy.transform.localEulerAngles = new Vector3(0,0,-30);
				goCopy.transform.localScale = new Vector3(65,65,65);
			}
			else if(_typeObject=="Pieces")
			{
				GameObject goCopy = GameObject.Instantiate(Resources.Load("ObjectivesAssets/Coin")) as GameObject;
				goCopy.transform.parent = _assetToCollect.transform;
				goCopy.transform.localPosition = new Vector3(21,0,0);
				goCopy.transform.localScale = new Vector3(35,35,35);
			}
			else if(_typeObject=="Casques")
			{
				GameObject goCopy = GameObject.Instantiate(Resources.Load("ObjectivesAssets/Hat")) as GameObject;
				goCopy.transform.parent = _assetToCollect.transform;
				goCopy.transform.localPosition = new Vector3(14.8f,-16.6f,-1);
				goCopy.transform.localEulerAngles = new Vector3(15,90,-6);
				goCopy.transform.localScale = new Vector3(800,800,800);
			}
			else if(_typeObject=="Clefs")
			{
				GameObject goCopy = GameObject.Instantiate(Resources.Load("ObjectivesAssets/key")) as GameObject;
				goCopy.transform.parent = _assetToCollect.transform;
				goCopy.transform.localPosition = new Vector3(25.2f,-5,0);
				goCopy.transform.eulerAngles = new Vector3(0,0,-80);
				goCopy.transform.localScale = new Vector3(50,50,50);
			}
			else
			{
				GameObject goCopy = GameObject.Instantiate(Resources.Load("ObjectivesAssets/Battery")) as GameObject;
				goCopy.transform.parent = _assetToCollect.transform;
				goCopy.transform.localPosition = new Vector3(24,-2.8f,0);
				goCopy.transform.localEulerAngles = new Vector3(0,0,-30);
				goCopy.transform.localScale = new Vector3(65,65,65);
			}
		}
		
		
		Debug.Log (Camera.main.aspect);
		
		// Uses the same narrow-aspect rule as Init (aspect at most 1.55) to move the push, jump
		// and pause buttons and the score labels.
		if(Camera.main.aspect <=1.55f)
		{
			_pushButtonGB.transform.localPosition = new Vector3(-387f,-276f,0f);
			_jumpButtonGB.transform.localPosition = new Vector3(387f,-276f,0f);
			_pauseButtonGB.transform.localPosition = new Vector3(437f,298f,0f);
			_labelCupackeGB.transform.localPosition = new Vector3(-365f,253f,0f);
			_labelTotalScoreGB.transform.localPosition = new Vector3(-325f,320f,0f);
			_collectableObjectifPanel.transform.localPosition = new Vector3(-100f,27.3f,0f);
		}
		
	}
	
	/// <summary>
	/// Called once per collected item. The counter pops from .1 to full scale. Reaching
	/// _countObjMax exactly schedules the count, the total and the icon to shrink away after 2
	/// seconds. With no collectable, or with its objective already saved, nothing changes.
	/// </summary>
	public void AddMoreToScoreSpecialObject()
	{
		//add +1 to count
		
		if(_typeObject!=string.Empty && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][_indexObj]==false)
		{
			_countObj++;
			
			_objCount.transform.localScale = new Vector3(.1f,.1f,.1f);
			_objCount.transform.DOScale(1,.25f).SetEase(Ease.OutBack);
			
			if(_countObjMax == _countObj)
			{
				_objCount.transform.DOScale(0,.25f).SetEase(Ease.InBack).SetDelay(2f);
				_objCountTotal.transform.DOScale(0,.25f).SetEase(Ease.InBack).SetDelay(2f);
				// Unity's GetComponentInChildren checks the object itself first, so this tweens
				// _assetToCollect's own Transform, and the icon copy shrinks with it.
				_assetToCollect.transform.GetComponentInChildren<Transform>().DOScale(0,.25f).SetEase(Ease.InBack).SetDelay(2f);
			}
		}
	}
	
	/// <summary>
	/// Panels scale in at .35, .55 and .75 seconds. Only the third, which finishes at 1.15s, calls
	/// SetWaitInputObjectives, so start input is ignored until all three are visible. The play
	/// button fades and scales in at 1.3s.
	/// </summary>
	public void ShowStartMenu()
	{
		if(Lang.currentLang=="ar")
		{
			// Under "ar" the panels end with an x scale of -1, so they appear mirrored.
			panelObj1.transform.DOScale(new Vector3(-1,1,1),.4f).SetEase(Ease.OutBack).SetDelay(.35f);
			panelObj2.transform.DOScale(new Vector3(-1,1,1),.4f).SetEase(Ease.OutBack).SetDelay(.55f);
			panelObj3.transform.DOScale(new Vector3(-1,1,1),.4f).SetEase(Ease.OutBack).SetDelay(.75f).OnComplete(SetWaitInputObjectives);
		}
		else
		{
			panelObj1.transform.DOScale(1,.4f).SetEase(Ease.OutBack).SetDelay(.35f);
			panelObj2.transform.DOScale(1,.4f).SetEase(Ease.OutBack).SetDelay(.55f);
			panelObj3.transform.DOScale(1,.4f).SetEase(Ease.OutBack).SetDelay(.75f).OnComplete(SetWaitInputObjectives);
		}
		buttonPlay.transform.DOScale(1,.4f).SetEase(Ease.OutBack).SetDelay(1.3f);
		DOTween.ToAlpha(() =>  buttonPlay.color, x => buttonPlay.color = x, 1, .25f).SetEase(Ease.OutSine).SetDelay(1.3f);
	}
	
	private void SetWaitInputObjectives()
	{
		onWaitAfterObjectives = true;
	}
	
	/// <summary>
	/// Runs right after R.get.main.StartLevel in each start path. It shrinks the panels with .05s
	/// staggers and calls the player's StartLevel. After .25s it shows the collectable counter if
	/// that objective is still open.
	/// </summary>
	private void HideObjectives()
	{
		panelObj1.transform.DOScale(0,.1f).SetEase(Ease.InBack);
		panelObj2.transform.DOScale(0,.1f).SetEase(Ease.InBack).SetDelay(.05f);
		panelObj3.transform.DOScale(0,.1f).SetEase(Ease.InBack).SetDelay(.1f);
		
		R.get.player.StartLevel();
		
		//show collectable only if it's enabled globaly and locally the objectif is not completed
		if(_typeObject!=string.Empty && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][_indexObj]==false)
		{
			_assetToCollect.transform.DOScale(1,.15f).SetEase(Ease.InBack).SetDelay(.25f);
			_objCount.transform.DOScale(1,.15f).SetEase(Ease.InBack).SetDelay(.25f);
			_objCountTotal.transform.DOScale(1,.15f).SetEase(Ease.InBack).SetDelay(.25f);
		}
	}
	
	/// <summary>
	/// Reuses the objective panels for the results. They start at 1.4x scale, tilted 15 degrees and
	/// above the screen (y 760, 660, 560), then drop to 130, 0 and -130 while settling, staggered
	/// .3, .4 and .5 seconds. The collectable counter shrinks away at the same time.
	/// </summary>
	public void ShowEndMenu()
	{
		panelObj1.labelObjective.text = R.get.objManager.objectives[0].desc;
		panelObj2.labelObjective.text = R.get.objManager.objectives[1].desc;
		panelObj3.labelObjective.text = R.get.objManager.objectives[2].desc;
		
		panelObj1.transform.localPosition = new Vector3(0,760,0);
		panelObj2.transform.localPosition = new Vector3(0,660,0);
		panelObj3.transform.localPosition = new Vector3(0,560,0);
		
		panelObj1.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		panelObj2.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		panelObj3.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		
		panelObj1.transform.localRotation = Quaternion.Euler(new Vector3(0,0,15));
		panelObj2.transform.localRotation = Quaternion.Euler(new Vector3(0,0,15));
		panelObj3.transform.localRotation = Quaternion.Euler(new Vector3(0,0,15));
		
		panelObj1.transform.DOLocalMoveY(130,.4f).SetEase(Ease.OutSine).SetDelay(.3f);
		panelObj2.transform.DOLocalMoveY(0,.4f).SetEase(Ease.OutSine).SetDelay(.4f);
		panelObj3.transform.DOLocalMoveY(-130,.4f).SetEase(Ease.OutSine).SetDelay(.5f);
		
		panelObj1.transform.DOScale(1,.4f).SetEase(Ease.OutSine).SetDelay(.3f);
		panelObj2.transform.DOScale(1,.4f).SetEase(Ease.OutSine).SetDelay(.4f);
		panelObj3.transform.DOScale(1,.4f).SetEase(Ease.OutSine).SetDelay(.5f);
		
		panelObj1.transform.DOLocalRotate(Vector3.zero,.45f).SetEase(Ease.OutSine).SetDelay(.3f);
		panelObj2.transform.DOLocalRotate(Vector3.zero,.45f).SetEase(Ease.OutSine).SetDelay(.4f);
		// The third rotation is the longest tween (.45s) and ends last, at .95s, so
		// ValidateObjectives runs only once every panel has landed.
		panelObj3.transform.DOLocalRotate(Vector3.zero,.45f).SetEase(Ease.OutSine).SetDelay(.5f).OnComplete(ValidateObjectives);
		
		
		_objCount.transform.DOScale(0,.25f).SetEase(Ease.InBack).SetDelay(.3f);
		_objCountTotal.transform.DOScale(0,.25f).SetEase(Ease.InBack).SetDelay(.3f);
		_assetToCollect.transform.GetComponentInChildren<Transform>().DOScale(0,.25f).SetEase(Ease.InBack).SetDelay(.3f);
	}
	
	/// <summary>
	/// For each objective, shows the yes mark if it is completed and the no mark otherwise. Each
	/// mark starts at 1.3x and 30 units up, then falls to y 0 and scale 1 over .3s while fading in
	/// over .2s, staggered 0, .15 and .3s. The marks must still be at alpha 0 from InitStartMenu
	/// for the fade to show.
	/// </summary>
	public void ValidateObjectives()
	{
		if(R.get.objManager.objectives[0].completed)
		{
			panelObj1.checkYes.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj1.checkYes.transform.localPosition = new Vector3(panelObj1.checkYes.transform.localPosition.x,30,panelObj1.checkYes.transform.localPosition.z);
			panelObj1.checkYes.transform.DOScale(1,.3f).SetEase(Ease.InSine);
			panelObj1.checkYes.transform.DOLocalMoveY(0,.3f).SetEase(Ease.InSine);
			DOTween.ToAlpha(()=>  panelObj1.checkYes.color, x => panelObj1.checkYes.color = x, 1, .2f).SetEase(Ease.InSine);
		}
		else
		{
			panelObj1.checkNo.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj1.checkNo.transform.localPosition = new Vector3(panelObj1.checkNo.transform.localPosition.x,30,panelObj1.checkNo.transform.localPosition.z);
			panelObj1.checkNo.transform.DOScale(1,.3f).SetEase(Ease.InSine);
			panelObj1.checkNo.transform.DOLocalMoveY(0,.3f).SetEase(Ease.InSine);
			DOTween.ToAlpha(()=>  panelObj1.checkNo.color, x => panelObj1.checkNo.color = x, 1, .2f).SetEase(Ease.InSine);
		}
		
		if(R.get.objManager.objectives[1].completed)
		{
			panelObj2.checkYes.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj2.checkYes.transform.localPosition = new Vector3(panelObj2.checkYes.transform.localPosition.x,30,panelObj2.checkYes.transform.localPosition.z);
			panelObj2.checkYes.transform.DOScale(1,.3f).SetEase(Ease.InSine).SetDelay(.15f);
			panelObj2.checkYes.transform.DOLocalMoveY(0,.3f).SetEase(Ease.InSine).SetDelay(.15f);;
			
			DOTween.ToAlpha(()=>  panelObj2.checkYes.color, x => panelObj2.checkYes.color = x, 1, .2f).SetEase(Ease.InSine).SetDelay(.15f);
		}
		else
		{
			panelObj2.checkNo.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj2.checkNo.transform.localPosition = new Vector3(panelObj2.checkNo.transform.localPosition.x,30,panelObj2.checkNo.transform.localPosition.z);
			panelObj2.checkNo.transform.DOScale(1,.3f).SetEase(Ease.InSine).SetDelay(.15f);
			panelObj2.checkNo.transform.DOLocalMoveY(0,.3f).SetEase(Ease.InSine).SetDelay(.15f);
			
			DOTween.ToAlpha(()=>  panelObj2.checkNo.color, x => panelObj2.checkNo.color = x, 1, .2f).SetEase(Ease.InSine).SetDelay(.15f);
		}
		
		if(R.get.objManager.objectives[2].completed)
		{
			panelObj3.checkYes.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj3.checkYes.transform.localPosition = new Vector3(panelObj3.checkYes.transform.localPosition.x,30,panelObj3.checkYes.transform.localPosition.z);
			panelObj3.checkYes.transform.DOScale(1,.3f).SetEase(Ease.InSine).SetDelay(.3f);
			panelObj3.checkYes.transform.DOLocalMoveY(0,.3f).SetEase(Ease.InSine).SetDelay(.3f);
			
			DOTween.ToAlpha(()=>  panelObj3.checkYes.color, x => panelObj3.checkYes.color = x, 1, .2f).SetEase(Ease.InSine).SetDelay(.3f);
		}
		else
		{
			panelObj3.checkNo.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj3.checkNo.transform.localPosition = new Vector3(panelObj3.checkNo.transform.localPosition.x,30,panelObj3.checkNo.transform.localPosition.z);
			panelObj3.checkNo.transform.DOScale(1,.3f).SetEase(Ease.InSine).SetDelay(.3f);
			panelObj3.checkNo.transform.DOLocalMoveY(0,.3f).SetEase(Ease.InSine).SetDelay(.3f);
			
			DOTween.ToAlpha(()=>  panelObj3.checkNo.color, x => panelObj3.checkNo.color = x, 1, .2f).SetEase(Ease.InSine).SetDelay(.3f);
		}
	}
	
	/// <summary>
	/// Only streaks above 1 are shown; for example, combo 2 gives "x2". The number label pops from
	/// font size 5 to 60 on every call, but the caption pops only when combo is 2, so it grows once
	/// per streak and then stays. Each call also spawns a combo particle copy. FadeLabelPlaquage
	/// hides both labels again.
	/// </summary>
	public void UpdateCombo(int combo)
	{
        if (combo > 1)
        {
            labelCombo.alpha = 1;
            labelComboTxt.alpha = 1;
            labelCombo.text = 'x' + combo.ToString();
            labelCombo.fontSize = 5;
			if (combo < 3)
			{
				labelComboTxt.fontSize = 5;
				DOTween.To(() => labelComboTxt.fontSize, x => labelComboTxt.fontSize = x, 60, .3f).SetEase(Ease.OutBack);
			}
			DOTween.To(() => labelCombo.fontSize, x => labelCombo.fontSize = x, 60, .3f).SetEase(Ease.OutBack);
			
            GameObject particlesCopy = GameObject.Instantiate(_particlePrefabCombo, _particleCombo.transform.position, _particleCombo.transform.rotation) as GameObject;
        }
	}

    /// <summary>
    /// Looks up the mode button labels under EndLevelUI and fills them with the Lang.Get texts for
    /// "easy" and "normal".
    /// </summary>
    public void setLabelMode()
    {
        labelEasy = transform.Find("EndLevelUI/ChangeModeButton/LabelEasy").GetComponent<UILabel>();
        labelNormal = transform.Find("EndLevelUI/ChangeModeButton/LabelNormal").GetComponent<UILabel>();
        labelEasy.text = Lang.Get("easy");
        labelNormal.text = Lang.Get("normal");
    }
	
	/// <summary>
	/// Entry point of the score sequence. typePlaquage 0, 1 or 2 picks the text, multiplier text,
	/// font and sound, plus a particle burst for 1 and 2. The multiplier strings are for display
	/// only. Any other value skips the switch but still runs the animation with the previous texts.
	/// okShowScore stays false until EndTrick, at the end of the chain.
	/// </summary>
	public void SetLabelPlaquage(int typePlaquage)
	{
		okShowScore = false;
        // Emission is re-enabled on both source systems each time; the visible bursts come from
        // the prefab copies created below.
        _particleComboGood.enableEmission = true;
        _particleComboPerfect.enableEmission = true;
		
		switch(typePlaquage)
		{
		case 0:
			labelPlaquage.text = Lang.Get("OK");
			labelPlaquage.bitmapFont = _passableFont;
			
			labelMult.text = "x1";
			labelMult.bitmapFont = _passableFont;
			labelFinalScore.bitmapFont = _passableFont;
			
			R.get._soundManager.PlaySound(R.get._soundManager._comboOK);
			break;
		case 1:
			labelPlaquage.text = Lang.Get("GOOD");
			labelMult.text = "x1.25";
			
			labelPlaquage.bitmapFont = _bienFont;
			labelMult.bitmapFont = _bienFont;
			labelFinalScore.bitmapFont = _bienFont;
			
            GameObject particlesCopy = GameObject.Instantiate(_particlePrefabComboGood, _particleComboGood.transform.position, _particleComboGood.transform.rotation) as GameObject;
			R.get._soundManager.PlaySound(R.get._soundManager._comboGood);
			break;
		case 2:
			labelPlaquage.text = Lang.Get("PERFECT");
			labelMult.text = "x1.5!";
			
			labelPlaquage.bitmapFont = _parfaitFont;
			labelMult.bitmapFont = _parfaitFont;
			labelFinalScore.bitmapFont = _parfaitFont;

            GameObject particlesCopy2 = GameObject.Instantiate(_particlePrefabComboPerfect, _particleComboPerfect.transform.position, _particleComboPerfect.transform.rotation) as GameObject;
			R.get._soundManager.PlaySound(R.get._soundManager._comboPerfect);
			
			// Static counter of perfect ratings. At each threshold every achievement up to it is
			// notified again, so the 50th perfect sends both the 25 and the 50 notifications.
			Achievement._perfectsCount++;
			
			if(Achievement._perfectsCount ==25)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
			}
			else if(Achievement._perfectsCount ==50)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
			}
			else if(Achievement._perfectsCount ==100)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
			}
			else if(Achievement._perfectsCount ==500)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach500Perfects);
			}
			else if(Achievement._perfectsCount ==1000)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach500Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach1000Perfects);
			}
			
			break;
		}
		
		labelFinalScore.alpha = 0;
		labelPlaquage.alpha = 0;
		labelPlaquage.fontSize = 72;
		// The rating fades in over .03s while shrinking from 72 to 60 over .17s. The fade's
		// completion calls FadeLabelPlaquage, which continues the chain. The multiplier repeats
		// this .08s later.
		DOTween.ToAlpha(()=>  labelPlaquage.color, x => labelPlaquage.color = x, 1, .03f).OnComplete(()=> FadeLabelPlaquage(typePlaquage));
		DOTween.To(() => labelPlaquage.fontSize, x => labelPlaquage.fontSize = x, 60, .17f);
		
		labelMult.alpha = 0;
		labelMult.fontSize = 72;
		DOTween.ToAlpha(()=>  labelMult.color, x => labelMult.color = x, 1, .03f).SetDelay(.08f);
		DOTween.To(() => labelMult.fontSize, x => labelMult.fontSize = x, 60, .17f).SetDelay(.08f);
	}
	
	/// <summary>
	/// Second step of the chain. After .7s it fades the combo, rating, multiplier and score labels.
	/// At .8s it shows the final score growing from 80 to 120 with an elastic ease, and that
	/// tween's completion calls FadeFinalScore.
	/// </summary>
	public void FadeLabelPlaquage(int typePlaquage)
	{
		R.get._soundManager.PlaySound(R.get._soundManager._finalScore);
		
		DOTween.ToAlpha(()=>  labelCombo.color, x => labelCombo.color = x, 0, .1f).SetDelay(.7f);
		DOTween.ToAlpha(()=>  labelComboTxt.color, x => labelComboTxt.color = x, 0, .1f).SetDelay(.7f);
		
		DOTween.ToAlpha(()=>  labelPlaquage.color, x => labelPlaquage.color = x, 0, .1f).SetDelay(.7f);
		DOTween.ToAlpha(()=>  labelMult.color, x => labelMult.color = x, 0, .1f).SetDelay(.7f);
		DOTween.ToAlpha(()=>  labelScore.color, x => labelScore.color = x, 0, .1f).SetDelay(.7f);
		
		labelFinalScore.fontSize = 80;
		DOTween.ToAlpha(()=>  labelFinalScore.color, x => labelFinalScore.color = x, 1, .03f).SetDelay(.8f);
		DOTween.To(() => labelFinalScore.fontSize, x => labelFinalScore.fontSize = x, 120, .4f).SetEase(Ease.OutElastic).SetDelay(.8f).OnComplete(FadeFinalScore);
	}
	
	/// <summary>
	/// Last step. After .25s it fades and shrinks the final score, and its completion, EndTrick,
	/// reopens ShowLabelScore. In parallel the total score tweens from its current value to
	/// hiddenScore over .4s, and onTweenTotalScore stays true until EndTotalScore, which drives
	/// Update's count-up display.
	/// </summary>
	public void FadeFinalScore()
	{
		DOTween.ToAlpha(()=>  labelFinalScore.color, x => labelFinalScore.color = x, 0, .03f).SetDelay(.25f);
		DOTween.To(() => labelFinalScore.fontSize, x => labelFinalScore.fontSize = x, 40, .07f).SetDelay(.25f).OnComplete(EndTrick);
		onTweenTotalScore = true;
		DOTween.To(() => R.get.main.totalScore, x => R.get.main.totalScore = x, R.get.main.hiddenScore, .4f).SetEase(Ease.InQuad).OnComplete(EndTotalScore);
        
	}
	
	private void EndTrick()
	{
		okShowScore = true;
	}
	
	private void EndTotalScore()
	{
		// Writing hiddenScore directly makes the label match the target once the tween ends,
		// whatever the last frame in Update showed.
		onTweenTotalScore = false;
		labelTotalScore.text = ""+R.get.main.hiddenScore;
	}
	
	/// <summary>
	/// Has an effect only between score sequences, when okShowScore is true.
	/// </summary>
	public void ShowLabelScore()
	{
		if(okShowScore==true)
		{
			labelFinalScore.alpha = 0;
			labelScore.alpha = 1;
		}
	}
	
	/// <summary>
	/// Announces a finished objective unless its flag is already saved for this scene. Child 1 of
	/// miniPanelObj must be the label. The panel slides from y 410 down to 320 in .2s and back up
	/// after a 1.2s delay.
	/// </summary>
	public void ShowMiniObj(int idObj)
	{
		//show only once
		if(SaveManager.singleton._levelObjectifs[Application.loadedLevelName][idObj]==false)
		{
			R.get._soundManager.PlaySound(R.get._soundManager._objectiveDone);
			
			miniPanelObj.transform.GetChild(1).GetComponent<UILabel>().text = R.get.objManager.objectives[idObj].desc;
			
			miniPanelObj.transform.localPosition = new Vector3(0,410,0);
			miniPanelObj.transform.DOLocalMoveY(320,.2f).SetEase(Ease.OutQuad);
			miniPanelObj.transform.DOLocalMoveY(410,.2f).SetEase(Ease.InQuad).SetDelay(1.2f);
		}
	}
	
	void Update () {
		
		//Update score special object if exist
		
		if(_typeObject!=string.Empty && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][_indexObj]==false)
		{
			// Refreshes the collected count every frame while the collectable objective is open.
			_objCount.GetComponent<UILabel>().text = string.Empty+_countObj;
		}
		
		// Every frame starts a new short font-size tween. During the count-up it tweens toward
		// 175, plays the counting sound and shows the current total; otherwise it tweens back to
		// 70 and stops the sound.
		if(onTweenTotalScore)
		{
			DOTween.To(() => labelTotalScore.fontSize, x => labelTotalScore.fontSize = x, 175, 0.08f).SetDelay(.08f);
			
			R.get._soundManager.StartScoreUpdateSound();
			labelTotalScore.text = ""+R.get.main.totalScore;
		}
		else
		{
			DOTween.To(() => labelTotalScore.fontSize, x => labelTotalScore.fontSize = x, 70, 0.05f).SetDelay(.01f);

            R.get._soundManager.StopScoreUpdateSound();
		}
		
		// Keyboard start: W or N does the same as HideObjectivesOnButtonPress. The flag is cleared
		// first so the level starts only once.
		if(onWaitAfterObjectives)
		{
			if(Input.GetKeyDown(KeyCode.W)||Input.GetKeyDown(KeyCode.N))
			{
				onWaitAfterObjectives = false;
				R.get.main.StartLevel();
				HideObjectives();
			}
		}
		
		if(R.get.main.onPlay)
		{
			UpdateTimerLevel();
		}
		
		// Fires the flash once per objective per run, and only when the objective is completed
		// now, its bit is not yet set in _flashedObjectives, and it is not already saved as
		// completed for this scene.
		if(R.get.objManager.objectives[0].completed && (_flashedObjectives & 1)==0 && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0]==false)
		{
			_flashedObjectives |= 1;
			GameObject particlesCopy = GameObject.Instantiate(_particlePrefabFlash, _flashParticles.transform.position, _flashParticles.transform.rotation) as GameObject;
		}
			
		if(R.get.objManager.objectives[1].completed && (_flashedObjectives & 2)==0 && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][1]==false)
		{
			_flashedObjectives |= 2;
			GameObject particlesCopy = GameObject.Instantiate(_particlePrefabFlash, _flashParticles.transform.position, _flashParticles.transform.rotation) as GameObject;
		}
		
		if(R.get.objManager.objectives[2].completed && (_flashedObjectives & 4)==0 && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][2]==false)
		{
			_flashedObjectives |= 4;
			GameObject particlesCopy = GameObject.Instantiate(_particlePrefabFlash, _flashParticles.transform.position, _flashParticles.transform.rotation) as GameObject;
		}
		
		// Ticks the heart timer here, then shows either the time to the next heart and the heart
		// count, or infinity signs when lives are unlimited.
		HeartsBehaviour.Update();
		if(!SaveManager.singleton._hasInfiniteLifes){
			_timeHeartsLabel.text = ""+HeartsBehaviour._timeLeftUntilNewHeart;
			_countHeartsLabel.text = ""+SaveManager.singleton._heartsCount;
		}
		else{
			_timeHeartsLabel.text = "  ∞";
			_countHeartsLabel.text = "∞";
		}
	}
	
	/// <summary>
	/// Formats R.get.main.timerLevel with U.FormatSeconds. Update calls it every frame while
	/// R.get.main.onPlay is true.
	/// </summary>
	private void UpdateTimerLevel()
	{
		labelTimerLevel.text = U.FormatSeconds(R.get.main.timerLevel);
	}
	
	/// <summary>
	/// Start button path, using the same guarded sequence as the W/N keys in Update.
	/// </summary>
	public void HideObjectivesOnButtonPress()
	{
		if(onWaitAfterObjectives)
		{
			onWaitAfterObjectives = false;
			R.get.main.StartLevel();
			HideObjectives();
		}
	}
	
	/// <summary>
	/// The push control doubles as a start button. The first press while waiting starts the level,
	/// and every press, that one included, is forwarded to the player.
	/// </summary>
	public void PushPressDown()
	{
		if(onWaitAfterObjectives)
		{
			onWaitAfterObjectives = false;
			R.get.main.StartLevel();
			HideObjectives();
		}
		
		R.get.player.PushPressDown();
	}
	
	/// <summary>
	/// Forwards jump press and release to the player without the start check.
	/// </summary>
	public void JumpKeyPress()
	{
		R.get.player.JumpKeyPress();
	}
	
	public void JumpKeyRel()
	{
		R.get.player.JumpKeyRel();
	}
}
