/*
 * Drives the skater in a level as a string-based state machine. Update moves it along x, applying
 * friction on the ground, gravity in the air and rail travel while grinding. It changes state on
 * leaving the ground, landing, falling too far or meeting a rail. Input arrives through
 * PushPressDown, JumpKeyPress and JumpKeyRel, and the first push after the objectives screen
 * starts the level. Trick and grind points build up in pendingPoints and only reach Main's hidden
 * score through Score, times the combo. InitUIRef must run before play, because it sets the sound
 * and UI references used throughout.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	// "wait" (objectives shown), "onGround", "onAir", "onTrick", "onGrind", "crash", "end"
	public string state = "wait";
	public float speedHorizontal;
	public float speedVertical;

	[Header("Physics ---------------")]
	public float maxSpeed = 8f;
	public float pushForce = 3f;
	public float friction = 0.2f;
	public float gravity = 30f;
	public float jumpMin = 11.2f;
	public float jumpMax = 14.8f;
	public float chargeTime = 0.5f;
	public float autoPushDelay = 0.6f;

	[Header("Tricks and score ---------------")]
	public float trickTime = 0.4f;
	public float perfectWindow = 0.15f;
	public float goodWindow = 0.3f;
	public float okWindow = 0.5f;
	public float comboTime = 3f;
	public int trickPoints = 100;
	public int grindPointsPerSecond = 100;
	public int pendingPoints;
	public int combo;
	public int bestCombo;
	public Trick currentTrick;

	[Header("Cupcake pickup effect (plays CupcakesSounds) ---------------")]
	public GameObject _cupcakeFX;

	PersonalisationInformation _perso;
	SoundManagerIngame _sound;
	MenuManager _menu;
	Main _main;
	UILabel _labelScore;
	UILabel _labelFinalScore;
	UILabel _labelCupcake;
	Animator _animCharacter;
	Animator _animSkate;
	BoxCollider _ground;
	BoxCollider _rail;
	bool _started;
	bool _charging;
	/// <summary>
	/// Advances only while Playing is true, so every timing below pauses with the game.
	/// </summary>
	float _clock;
	float _chargeStart;
	/// <summary>
	/// Set to -1 when no LAND or GRIND press is pending; otherwise it holds the _clock time of the
	/// last press made in the air.
	/// </summary>
	float _pressAt = -1f;
	float _trickStart;
	float _sinceLanding;
	float _sincePush;
	float _grindPoints;
	int _trickIndex;

	void Start()
	{
		_ground = GameObject.Find("Level/Ground").GetComponent<BoxCollider>();
		_perso = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
		GameObject character = Dress("Characters/" + _perso._playerSelectedPath, transform);
		GameObject skate = Dress("Skates/" + _perso._skateSelectedPath, transform);
		if (character != null)
		{
			_animCharacter = character.GetComponentInChildren<Animator>();
			if (_perso._hatSelectedPath != "No_hat")
				Dress("Hats/" + _perso._hatSelectedPath, character.transform.childCount > 0 ? character.transform.GetChild(0) : character.transform);
		}
		if (skate != null)
			_animSkate = skate.GetComponentInChildren<Animator>();
		Anim("skate", "skate");
	}

	GameObject Dress(string path, Transform parent)
	{
		GameObject prefab = Resources.Load(path) as GameObject;
		if (prefab == null)
			return null;
		GameObject go = Instantiate(prefab) as GameObject;
		go.transform.SetParent(parent, false);
		return go;
	}

	void Anim(string character, string skate)
	{
		if (_animCharacter != null) _animCharacter.Play(character);
		if (_animSkate != null) _animSkate.Play(skate);
	}

	public void InitUIRef()
	{
		_main = R.get.main;
		_menu = R.get.menu;
		_sound = GetComponent<SoundManagerIngame>();
		_labelScore = _menu.labelScore;
		_labelFinalScore = _menu.labelFinalScore;
		_labelCupcake = _menu.labelCupcake;
		_labelCupcake.text = "0";
	}

	public void StartLevel()
	{
		if (_started)
			return;
		_started = true;
		state = "onGround";
		R.get._endGameUI.CloseObjectivesMenuUI();
		GameObject.Find("InformationContainer").GetComponent<MusicSound>().playInGameMusic();
		SaveManager.singleton._videoStartLevel++;
		SaveManager.singleton._videoStartLevelInter30++;
	}

	public void EndLevel()
	{
		state = "end";
		_charging = false;
		speedHorizontal = 0f;
		speedVertical = 0f;
		transform.position = new Vector3(transform.position.x, GroundTop(), transform.position.z);
		_sound.StopGrindSound();
		_sound.StopOnGroundSoundCompletely();
		Anim("angelo_win", "skate");
	}

	public void Crash()
	{
		state = "crash";
		_charging = false;
		speedHorizontal = 0f;
		speedVertical = 0f;
		Anim("angelo_lose", "skate");
	}

	bool Playing()
	{
		return _started && state != "crash" && state != "end" && !R.get._endGameUI._paused;
	}

	bool InAir()
	{
		return state == "onAir" || state == "onTrick";
	}

	// PUSH on the ground; in the air the same button is LAND (after a trick) or GRIND (over a rail)
	public void PushPressDown()
	{
		if (!_started)
		{
			// Before the level starts, a press counts only once the menu waits after the
			// objectives and the game is not paused.
			if (_menu == null || !_menu.onWaitAfterObjectives || R.get._endGameUI._paused)
				return;
			StartLevel();
		}
		if (!Playing())
			return;
		if (state == "onGround")
			Push();
		else if (InAir())
		{
			_pressAt = _clock;
			TryGrind();
		}
	}

	void Push()
	{
		speedHorizontal = Mathf.Min(maxSpeed, speedHorizontal + pushForce);
		_sincePush = 0f;
		_sound.PlaySoundPush();
	}

	// Hold to charge a jump on the ground (or a rail); in the air each press is a trick
	public void JumpKeyPress()
	{
		if (!Playing())
			return;
		if (state == "onGround" || state == "onGrind")
		{
			_charging = true;
			_chargeStart = _clock;
			Anim("prejump", "skate");
		}
		else if (state == "onAir" || (state == "onTrick" && _clock - _trickStart >= trickTime))
			DoTrick();
	}

	public void JumpKeyRel()
	{
		if (!Playing() || !_charging)
			return;
		_charging = false;
		if (state == "onGrind")
			LeaveRail();
		// Example: holding 0.25 s with chargeTime 0.5 gives held 0.5, so the jump speed is 13.0,
		// halfway between 11.2 and 14.8.
		float held = Mathf.Clamp01((_clock - _chargeStart) / chargeTime);
		state = "onAir";
		speedVertical = Mathf.Lerp(jumpMin, jumpMax, held);
		_pressAt = -1f;
		_sound.PlaySound(_sound._jumpSkate);
		_sound.StopOnGroundSound();
	}

	void DoTrick()
	{
		var tricks = _perso._listOfTricksSelected;
		if (tricks.Count > 0)
		{
			// Cycles through the selected tricks in order, with the modulo wrapping the
			// ever-growing index. With 3 tricks, presses pick 0, 1, 2, 0, and so on.
			AllUnlockableElements.Trick t = tricks[_trickIndex++ % tricks.Count];
			currentTrick = new Trick("trick" + t._characterTrick, "trick" + t._skateTrick);
			Anim(currentTrick.animCharacter, currentTrick.animSkate);
		}
		_sound.PlaySoundTrick();
		state = "onTrick";
		_trickStart = _clock;
		_pressAt = -1f;
		pendingPoints += trickPoints;
		_labelScore.text = "" + pendingPoints;
		_menu.ShowLabelScore();
	}

	void Update()
	{
		if (!Playing())
			return;
		float dt = Time.deltaTime;
		_clock += dt;
		Vector3 p = transform.position;
		p.x += speedHorizontal * dt;
		if (state == "onGround")
		{
			transform.position = p;
			// Rolling past the ground's x range starts a fall from zero vertical speed.
			if (!OverGround(p.x))
			{
				state = "onAir";
				speedVertical = 0f;
				return;
			}
			speedHorizontal = Mathf.Max(0f, speedHorizontal - friction * dt);
			_sinceLanding += dt;
			// The combo resets after comboTime seconds on the ground without another scoring
			// landing.
			if (combo > 0 && _sinceLanding > comboTime)
				combo = 0;
			_sincePush += dt;
			// Auto push re-pushes every autoPushDelay seconds while not charging and below 75% of
			// maxSpeed, which is 6 with the defaults.
			if (SaveManager.singleton._modeAutoPush && !_charging && _sincePush >= autoPushDelay && speedHorizontal < maxSpeed * 0.75f)
				Push();
			if (speedHorizontal > 1f)
				_sound.StartOnGroundSound();
		}
		else if (state == "onGrind")
		{
			transform.position = p;
			_grindPoints += grindPointsPerSecond * dt;
			_labelScore.text = "" + (pendingPoints + Mathf.RoundToInt(_grindPoints));
			_menu.ShowLabelScore();
			if (p.x > _rail.bounds.max.x)
				LeaveRail();
		}
		else
		{
			float previousY = p.y;
			speedVertical -= gravity * dt;
			p.y += speedVertical * dt;
			transform.position = p;
			float top = GroundTop();
			// Requiring downward speed stops a jump that is still rising through the ground top
			// from counting as a landing.
			if (OverGround(p.x) && p.y <= top && speedVertical <= 0f)
			{
				transform.position = new Vector3(p.x, top, p.z);
				Land();
			}
			else if (p.y < top - 5f)
				_main.PlayerCrash();
			else if (_rail != null && previousY >= _rail.bounds.max.y && p.y < _rail.bounds.max.y)
				TryGrind();
		}
	}

	float GroundTop()
	{
		return _ground != null ? _ground.bounds.max.y : 0f;
	}

	bool OverGround(float x)
	{
		return _ground == null || (x >= _ground.bounds.min.x && x <= _ground.bounds.max.x);
	}

	void Land()
	{
		bool trick = state == "onTrick";
		state = "onGround";
		speedVertical = 0f;
		_sound.PlaySound(_sound._landSkate);
		_sound.StartOnGroundSound();
		if (Score(trick))
			Anim("land", "skate");
	}

	// A landing (on the ground or on a rail): LAND's timing grades it; a trick landed without LAND crashes
	bool Score(bool trick)
	{
		int grade = -1;
		if (_pressAt >= 0f)
		{
			float before = _clock - _pressAt;
			// The grade depends on how long before the landing the press came. With the defaults,
			// 0.1 s gives 2, 0.2 s gives 1, 0.4 s gives 0, and 0.6 s or no press gives -1. The
			// 0.001 margin keeps exact window edges inside.
			grade = before <= perfectWindow + 0.001f ? 2 : before <= goodWindow + 0.001f ? 1 : before <= okWindow + 0.001f ? 0 : -1;
		}
		_pressAt = -1f;
		if (trick && grade < 0)
		{
			// Easy mode forgives a trick landed without a press and scores it as grade 0 instead
			// of crashing.
			if (SaveManager.singleton._gameMode != "easy")
			{
				_main.PlayerCrash();
				return false;
			}
			grade = 0;
		}
		_sinceLanding = 0f;
		if (pendingPoints > 0)
		{
			combo++;
			bestCombo = Mathf.Max(bestCombo, combo);
			// Example: 200 pending points at grade 1 with combo 3 rounds 200 × 1.25 to 250, then
			// multiplies by 3, adding 750.
			int points = Mathf.RoundToInt(pendingPoints * (grade == 2 ? 1.5f : grade == 1 ? 1.25f : 1f)) * combo;
			pendingPoints = 0;
			_main.hiddenScore += points;
			_labelFinalScore.text = "" + points;
			_menu.SetLabelPlaquage(Mathf.Max(grade, 0));
			_menu.UpdateCombo(combo);
		}
		return true;
	}

	// GRIND: pressed in the air within okWindow of reaching a rail's top while falling
	void TryGrind()
	{
		// Needs a known rail, the player in the air and not rising, and a press no older than
		// okWindow.
		if (_rail == null || !InAir() || speedVertical > 0f || _pressAt < 0f || _clock - _pressAt > okWindow + 0.001f)
			return;
		Bounds b = _rail.bounds;
		Vector3 p = transform.position;
		// The player may be up to 0.5 before the rail start horizontally, and between 0.75 below
		// and 0.5 above the rail top.
		if (p.x < b.min.x - 0.5f || p.x > b.max.x || p.y > b.max.y + 0.5f || p.y < b.max.y - 0.75f)
			return;
		// Entering a rail counts as a landing, so Score grades the press and banks pending points
		// before the grind begins.
		if (!Score(state == "onTrick"))
			return;
		state = "onGrind";
		speedVertical = 0f;
		_grindPoints = 0f;
		transform.position = new Vector3(p.x, b.max.y, p.z);
		_sound.StartGrindSound();
		Anim("skate", "skate");
	}

	void LeaveRail()
	{
		// Grind points move into pendingPoints here, so they are banked only by the next landing
		// or rail entry.
		pendingPoints += Mathf.RoundToInt(_grindPoints);
		_grindPoints = 0f;
		state = "onAir";
		speedVertical = 0f;
		_sound.StopGrindSound();
	}

	void OnTriggerEnter(Collider other)
	{
		if (!Playing())
			return;
		switch (other.tag)
		{
		case "Cupcake":
			GetCupcake(other.gameObject);
			break;
		case "Item":
			other.gameObject.SetActive(false);
			_menu.AddMoreToScoreSpecialObject();
			_sound.PlaySound(_sound._comboUp);
			break;
		case "Rail":
			// The rail touched most recently becomes the one used by Update's fall check and by
			// TryGrind.
			_rail = other as BoxCollider;
			TryGrind();
			break;
		case "Finish":
			if (_main.onPlay)
				_main.EndLevel();
			break;
		}
	}

	void GetCupcake(GameObject cupcake)
	{
		cupcake.SetActive(false);
		_main.totalCupcake++;
		_labelCupcake.text = "" + _main.totalCupcake;
		R.get._cupcakesTweenScale.ResetToBeginning();
		R.get._cupcakesTweenScale.enabled = true;
		ParticleSystem particles = R.get._cupcakesparticles.GetComponent<ParticleSystem>();
		if (particles != null)
			particles.Play();
		if (_cupcakeFX != null)
		{
			// Spawns the pickup effect at the cupcake's position and destroys it after 1 s.
			GameObject fx = Instantiate(_cupcakeFX, cupcake.transform.position, Quaternion.identity) as GameObject;
			fx.SetActive(true);
			Destroy(fx, 1f);
		}
	}
}
