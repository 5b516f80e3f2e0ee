using UnityEngine;

/// <summary>
/// The rider. It moves itself, with its own speed and gravity, along +x and finds the ground with
/// a ray cast down against the colliders. The left button pushes; the right one crouches on the
/// press and jumps on the release, and in the air the press lands the trick (or grinds a rail).
/// Tricks and grinds chain into a combo, scored when the rider lands.
/// </summary>
public class Player : MonoBehaviour {

	[Header("Speed ---------------")]
	public float speedHorizontal = 0f;
	public float pushSpeed = 3f;
	public float maxSpeed = 10f;
	// Speed lost each second while rolling on the ground.
	public float slowDown = 0.5f;

	[Space(10)]
	[Header("Jump ---------------")]
	public float gravity = 20f;
	public float jumpSpeed = 7f;
	// Added to jumpSpeed for a press held maxHoldTime or longer, in part for a shorter one.
	public float jumpHoldSpeed = 4f;
	public float maxHoldTime = 0.5f;

	[Space(10)]
	[Header("Landing ---------------")]
	// A press this long or less before touching ground is PERFECT, then GOOD; earlier or none is OK.
	public float perfectTime = 0.1f;
	public float goodTime = 0.25f;
	// A press this long or less before reaching a rail grinds it.
	public float grindTime = 0.5f;
	public int trickScore = 100;

	[HideInInspector]
	public int combo = 0;

	bool onGround = true;
	bool grinding;
	bool crouching;
	float speedVertical;
	// The rider's own clock, in scaled time, for how long a press was held or came before landing.
	float clock;
	float timePress;
	float timeLandPress = -10f;
	int scoreTricks;

	ColliderGrind colliderGrind;
	AnimationControllerPlayer anim;
	SoundManagerInGame sound;
	MenuManager menu;

	void Start()
	{
		// Each level start counts towards the videos the map offers.
		SaveManager.singleton._videoStartLevel++;
		SaveManager.singleton._videoStartLevelInter30++;
	}

	public void InitUIRef()
	{
		menu = R.get.menu;
		sound = R.get._soundManager;
		anim = GetComponent<AnimationControllerPlayer>();
		colliderGrind = GetComponent<ColliderGrind>();
	}

	/// <summary>
	/// Called twice at the start (Main and MenuManager.HideObjectives): the objectives menu goes
	/// and the in-game HUD comes.
	/// </summary>
	public void StartLevel()
	{
		R.get._endGameUI.CloseObjectivesMenuUI();
	}

	public void EndLevel()
	{
		speedHorizontal = 0f;
		sound.StopGrindSound();
	}

	public void Crash()
	{
		speedHorizontal = 0f;
	}

	void Update()
	{
		if (!R.get.main.onPlay)
		{
			return;
		}
		clock += Time.deltaTime;

		Vector3 pos = transform.position;
		bool rail;
		// The ray starts from the height before this frame's fall, so no surface is passed through.
		float ground = Ground(pos, out rail);
		pos.x += speedHorizontal * Time.deltaTime;

		if (grinding && (!rail || !colliderGrind.touchingRail))
		{
			// Off the end of the rail: the rider falls, the combo goes on until the landing.
			grinding = false;
			sound.StopGrindSound();
			speedVertical = 0f;
		}
		else if (grinding)
		{
			// The board sits a little into the rail, so the character keeps touching it.
			pos.y = ground - 0.05f;
		}
		else if (onGround)
		{
			speedHorizontal = Mathf.Max(0f, speedHorizontal - slowDown * Time.deltaTime);
			if (ground < pos.y - 0.1f)
			{
				onGround = false;
				speedVertical = 0f;
			}
			else
			{
				pos.y = ground;
			}
		}

		if (!onGround && !grinding)
		{
			speedVertical -= gravity * Time.deltaTime;
			pos.y += speedVertical * Time.deltaTime;
			if (speedVertical <= 0f && pos.y <= ground)
			{
				if (rail)
				{
					pos.y = ground - 0.05f;
					StartGrind();
				}
				else
				{
					pos.y = ground;
					Land();
				}
			}
		}
		transform.position = pos;
	}

	/// <summary>
	/// Height of the first surface below the rider: solid colliders, and rails while grinding or
	/// when a press in the air waits for one. Triggers are passed; the rider's own collider sits on
	/// the Ignore Raycast layer.
	/// </summary>
	float Ground(Vector3 pos, out bool rail)
	{
		bool railsCount = grinding || (colliderGrind.touchingRail && clock - timeLandPress <= grindTime);
		Vector3 from = pos + Vector3.up * 0.5f;
		RaycastHit hit;
		rail = false;
		while (Physics.Raycast(new Ray(from, Vector3.down), out hit))
		{
			Bounds bounds = hit.collider.bounds;
			rail = hit.collider.tag == "Rail" && railsCount;
			if (bounds.max.y <= from.y && (!hit.collider.isTrigger || rail))
			{
				return bounds.max.y;
			}
			from.y = bounds.min.y - 0.01f;
		}
		rail = false;
		return -100f;
	}

	public void PushPressDown()
	{
		if (R.get.main.onPlay && onGround && Time.timeScale != 0f)
		{
			speedHorizontal = Mathf.Min(speedHorizontal + pushSpeed, maxSpeed);
			anim.PushAnim();
			sound.PlaySoundPush();
			sound.StartOnGroundSound();
		}
	}

	public void JumpKeyPress()
	{
		if (!R.get.main.onPlay || Time.timeScale == 0f)
		{
			return;
		}
		if (onGround || grinding)
		{
			crouching = true;
			timePress = clock;
			anim.PreJumpAnim();
		}
		else
		{
			// In the air the press is for the landing, or for the rail below.
			timeLandPress = clock;
		}
	}

	/// <summary>
	/// The jump: higher the longer the press was held, up to maxHoldTime.
	/// </summary>
	public void JumpKeyRel()
	{
		if (!crouching || !R.get.main.onPlay || Time.timeScale == 0f)
		{
			return;
		}
		crouching = false;
		if (!onGround && !grinding)
		{
			return;
		}
		if (grinding)
		{
			grinding = false;
			sound.StopGrindSound();
		}
		onGround = false;
		speedVertical = jumpSpeed + jumpHoldSpeed * Mathf.Min(clock - timePress, maxHoldTime) / maxHoldTime;
		timeLandPress = -10f;

		anim.JumpAnim();
		sound.PlaySound(sound._jumpSkate);
		AddTrick();

		// ACHIEVEMENT
		Achievement._jumpCount++;
		Tiers(Achievement._jumpCount, new int[] { 1, 50, 500, 1000, 5000 },
			new string[] { Achievement._achFirstJump, Achievement._ach50Jumps, Achievement._ach500Jumps, Achievement._ach1000Jumps, Achievement._ach5000Jumps });
	}

	void StartGrind()
	{
		grinding = true;
		timeLandPress = -10f;

		anim.GrindAnim();
		sound.StartGrindSound();
		R.get.objManager.CheckGrind();
		AddTrick();

		// ACHIEVEMENT
		Achievement._grindsCount++;
		Tiers(Achievement._grindsCount, new int[] { 50, 500, 1000, 5000 },
			new string[] { Achievement._ach50Grinds, Achievement._ach500Grinds, Achievement._ach1000Grinds, Achievement._ach5000Grinds });
	}

	void AddTrick()
	{
		combo++;
		scoreTricks += trickScore;
		menu.UpdateCombo(combo);
		menu.labelScore.text = "" + scoreTricks;
		menu.ShowLabelScore();
	}

	/// <summary>
	/// Back on the ground. After tricks, the press that came before touchdown grades the landing:
	/// OK x1, GOOD x1.25, PERFECT x1.5 of the tricks' score times the combo.
	/// </summary>
	void Land()
	{
		onGround = true;
		speedVertical = 0f;
		anim.LandAnim();
		sound.PlaySound(sound._landSkate);
		sound.StartOnGroundSound();

		if (combo > 0)
		{
			float before = clock - timeLandPress;
			int grade = before <= perfectTime ? 2 : (before <= goodTime ? 1 : 0);
			if (grade > 0)
			{
				R.get.objManager.CheckPlaquage();
			}
			int score = (int)(scoreTricks * combo * (grade == 2 ? 1.5f : (grade == 1 ? 1.25f : 1f)));
			R.get.main.hiddenScore += score;
			menu.labelFinalScore.text = "" + score;
			menu.SetLabelPlaquage(grade);
			anim.StopUpdateTricks();
			combo = 0;
			scoreTricks = 0;
		}
		timeLandPress = -10f;
	}

	/// <summary>
	/// Each item of an ObjGetXItem objective is counted once, then goes away.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Item")
		{
			R.get.objManager.CheckSpecialItem(other);
			R.get.menu.AddMoreToScoreSpecialObject();
			Destroy(other.gameObject);
		}
	}

	/// <summary>
	/// Reaching a tier sends it with every lower one, as MenuManager does for the perfects.
	/// </summary>
	void Tiers(int count, int[] tiers, string[] achievements)
	{
		for (int i = 0; i < tiers.Length; i++)
		{
			if (count == tiers[i])
			{
				for (int j = 0; j <= i; j++)
				{
					SaveManager.singleton.AchievmentNotification(achievements[j]);
				}
			}
		}
	}
}
