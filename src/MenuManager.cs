/*
 * Runs a level's on-screen interface: an animated tutorial card on the scenes named M1N1, M1N2 and
 * M1N3, the objective panels shown before and after play, the collectable counter, the combo and
 * trick result pop-ups, and the running total score, nearly all animated with DOTween. Init is the
 * entry point; it picks the layout by scene name and screen aspect, calls InitStartMenu, then
 * either plays a tutorial whose CloseTuto later calls ShowStartMenu, or calls ShowStartMenu at
 * once. When the objective panels finish growing, onWaitAfterObjectives is set, and a W or N key,
 * HideObjectivesOnButtonPress or PushPressDown starts the level. Trick scoring runs as a chain of
 * tween callbacks, SetLabelPlaquage to FadeLabelPlaquage to FadeFinalScore, with okShowScore and
 * onTweenTotalScore as the shared flags that Update and ShowLabelScore read.
 */
using UnityEngine;
using DG.Tweening;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// Result pop-up labels. Init hides labelPlaquage, labelMult, labelFinalScore, labelScore,
	/// labelCombo and labelComboTxt by zeroing their alpha, and the trick sequence fades them back
	/// in.
	/// </summary>
	public UILabel  labelPlaquage;
	public UILabel  labelScore;
	public UILabel  labelMult;
	public UILabel  labelFinalScore;
	/// <summary>
	/// Shows the running total. Update rewrites its text from R.get.main.totalScore while
	/// onTweenTotalScore is set, and EndTotalScore writes the exact hiddenScore when the roll ends.
	/// </summary>
	public UILabel  labelTotalScore;
	public UILabel  labelCupcake;
	/// <summary>
	/// Refreshed from Update only while R.get.main.onPlay is set.
	/// </summary>
	public UILabel  labelTimerLevel;
	public UILabel  labelCombo;
	public UILabel  labelComboTxt;
	
	/// <summary>
	/// Gate for ShowLabelScore. Init sets it to true, SetLabelPlaquage clears it when a trick
	/// result starts, and only EndTrick sets it again once the final score has shrunk away, so the
	/// plain score label cannot come back in the middle of the sequence.
	/// </summary>
	public bool okShowScore;
	/// <summary>
	/// True only between FadeFinalScore and EndTotalScore, the 0.4 s roll of the total. Update uses
	/// it to choose between the enlarged, counting label with its sound and the resting size 70
	/// with the sound stopped.
	/// </summary>
	public bool onTweenTotalScore = false;
	/// <summary>
	/// Set to true by SetWaitInputObjectives when the third objective panel finishes growing. Every
	/// start path clears it before calling R.get.main.StartLevel and HideObjectives, so the level
	/// is started once.
	/// </summary>
	public bool onWaitAfterObjectives;

	/// <summary>
	/// The three objective panels, matched by position to R.get.objManager.objectives[0], [1] and
	/// [2]. InitStartMenu hides them at scale 0, ShowStartMenu grows them, HideObjectives shrinks
	/// them and ShowEndMenu brings them back.
	/// </summary>
	public UIObjective panelObj1, panelObj2, panelObj3;

	/// <summary>
	/// Slide-down banner used by ShowMiniObj; its child at index 1 must carry the UILabel that
	/// receives the objective text.
	/// </summary>
	public GameObject miniPanelObj;

	//Tuto 1
	private UISprite background1,background2, background3, angelo1, angelo2, angelo3, angelo4;
	/// <summary>
	/// Found under Tuto/ButtonPlay on the tutorial scenes only; it starts at scale 0.3 and alpha 0,
	/// and CloseTuto deactivates it.
	/// </summary>
	private UISprite buttonCloseTuto;
	
	private UILabel label1, label2, label3;
	private UILabel labelAction1, labelAction2, labelAction3, labelAction4;
	private UILabel labelActionButton1, labelActionButton2, labelActionButton3;

	/// <summary>
	/// Found only on the tutorial scenes: fakeButton1 on M1N1, M1N2 and M1N3, fakeButton2 on M1N1
	/// alone. Both grow from scale 0 during the tutorial and CloseTuto deactivates them.
	/// </summary>
	private GameObject fakeButton1;

	private GameObject fakeButton2;

	/// <summary>
	/// Found in Init under ObjHUD/StartGame before InitStartMenu runs, because InitStartMenu scales
	/// and fades it; ShowStartMenu later grows it to full size.
	/// </summary>
	private UISprite buttonPlay;

	/// <summary>
	/// Only its transform is used: each flash prefab clone spawns at its position and rotation when
	/// an objective completes.
	/// </summary>
	public ParticleSystem _flashParticles;

	/// <summary>
	/// Counts the objectives handled by the flash checks in Update, from 0 up to 3. It is only ever
	/// incremented, so each objective flashes at most once while this component lives.
	/// </summary>
	private int _objectivesFlashed = 0;

	/// <summary>
	/// SetLabelPlaquage switches on emission for _particleComboGood and _particleComboPerfect; each
	/// of the three systems also gives the position and rotation where its matching prefab below is
	/// cloned.
	/// </summary>
	public ParticleSystem _particleComboGood;
	public ParticleSystem _particleComboPerfect;
	public ParticleSystem _particleCombo;

	public GameObject _particlePrefabFlash;

	public GameObject _particlePrefabComboGood;
	public GameObject _particlePrefabComboPerfect;
	public GameObject _particlePrefabCombo;

	/// <summary>
	/// Fonts applied to labelPlaquage, labelMult and labelFinalScore for results 0, 1 and 2 of
	/// SetLabelPlaquage, in that order.
	/// </summary>
	public UIFont _passableFont;
	public UIFont _bienFont;
	public UIFont _parfaitFont;

	private Vector3 _labelTotalScorePosition;

	/// <summary>
	/// These HUD objects are moved to fixed local positions by InitStartMenu on screens whose
	/// aspect is at most 1.55.
	/// </summary>
	public GameObject _pushButtonGB;

	public GameObject _jumpButtonGB;

	public GameObject _pauseButtonGB;

	public GameObject _labelCupackeGB;

	public GameObject _labelTotalScoreGB;


	// GB 2
	public GameObject _collectableObjectifPanel;
	/// <summary>
	/// Parent for the collectable's model, instantiated by InitStartMenu. It, _objCount and
	/// _objCountTotal start at scale 0 and HideObjectives grows them when the level starts.
	/// </summary>
	public GameObject _assetToCollect;
	public GameObject _objCount;
	/// <summary>
	/// Collected count, raised by AddMoreToScoreSpecialObject and copied into _objCount's label
	/// every frame by Update. _countObjMax is the item count of the last of Obj1 to Obj3 that
	/// carries ObjGetXItem.
	/// </summary>
	public int _countObj;
	public int _countObjMax;
	public GameObject _objCountTotal;

	/// <summary>
	/// Looked up by path in InitStartMenu, replacing any value set in the inspector.
	/// </summary>
	public GameObject _obj1GO;
	public GameObject _obj2GO;
	public GameObject _obj3GO;

	/// <summary>
	/// Item type taken from the last objective that carries ObjGetXItem. InitStartMenu compares it
	/// with four names to pick the model, and while it differs from string.Empty and objective 0 is
	/// not saved as done, the counter widgets are shown and updated.
	/// </summary>
	public string _typeObject;

	/// <summary>
	/// Must run before the menu and tutorial methods: it caches references, sets starting alphas
	/// and scales, and picks the tutorial by scene name. The tutorial labels hold lookup keys in
	/// the scene and are replaced by the Lang.Get result, so a second call would look up translated
	/// text instead of keys.
	/// </summary>
	public void Init () {
		labelPlaquage.alpha = 0;
		labelMult.alpha = 0;
		labelFinalScore.alpha = 0;
		labelScore.alpha = 0;
		labelCombo.alpha = 0;
		labelComboTxt.alpha = 0;

		_labelTotalScorePosition = labelTotalScore.transform.position;

		// Starts open so ShowLabelScore works before the first trick.
		okShowScore = true;

		// Must be found before InitStartMenu runs, since that method shrinks and fades this
		// sprite.
		buttonPlay = transform.Find("ObjHUD/StartGame").GetComponent<UISprite>();

		R.get.player.InitUIRef();

		Debug.Log (Camera.main.aspect);

		// Narrow-screen layout. Aspect is width over height, so 4:3 (1.33) and 3:2 (1.5) take this
		// branch, while 16:10 (1.6) and 16:9 (1.78) keep the scene positions. InitStartMenu
		// repeats this same move.
		if (Camera.main.aspect <= 1.55f) {
			_collectableObjectifPanel.transform.localPosition = new Vector3(-100f, 27.3f, 0f);
		}
		// Only M1N1 uses the full three-part tutorial. Every element is found under Tuto by a
		// fixed path, so all of those children must exist in that scene.
		if (Application.loadedLevelName == "M1N1") {
			InitStartMenu();

			background1 = transform.Find("Tuto/Background1").GetComponent<UISprite>();
			background2 = transform.Find("Tuto/Background2").GetComponent<UISprite>();
			background3 = transform.Find("Tuto/Background3").GetComponent<UISprite>();

			angelo1 = transform.Find("Tuto/Angelo1").GetComponent<UISprite>();
			angelo2 = transform.Find("Tuto/Angelo2").GetComponent<UISprite>();
			angelo3 = transform.Find("Tuto/Angelo3").GetComponent<UISprite>();
			angelo4 = transform.Find("Tuto/Angelo4").GetComponent<UISprite>();

			label1 = transform.Find("Tuto/Label1").GetComponent<UILabel>();
			label2 = transform.Find("Tuto/Label2").GetComponent<UILabel>();
			label3 = transform.Find("Tuto/Label3").GetComponent<UILabel>();

			labelAction1 = transform.Find("Tuto/LabelAction1").GetComponent<UILabel>();
			labelAction2 = transform.Find("Tuto/LabelAction2").GetComponent<UILabel>();
			labelAction3 = transform.Find("Tuto/LabelAction3").GetComponent<UILabel>();
			labelAction4 = transform.Find("Tuto/LabelAction4").GetComponent<UILabel>();

			labelActionButton1 = transform.Find("Tuto/LabelActionButton1").GetComponent<UILabel>();
			labelActionButton2 = transform.Find("Tuto/LabelActionButton2").GetComponent<UILabel>();
			labelActionButton3 = transform.Find("Tuto/LabelActionButton3").GetComponent<UILabel>();

			fakeButton1 = transform.Find("Tuto/FakeButtonPush").gameObject;
			fakeButton2 = transform.Find("Tuto/FakeButtonJump").gameObject;

			buttonCloseTuto = transform.Find("Tuto/ButtonPlay").GetComponent<UISprite>();

			// Each label's text from the scene is passed to Lang.Get as the key and is overwritten
			// by the result.
			label1.text = Lang.Get(label1.text);
			label2.text = Lang.Get(label2.text);
			label3.text = Lang.Get(label3.text);
			
			labelAction1.text = Lang.Get(labelAction1.text);
			labelAction2.text = Lang.Get(labelAction2.text);
			labelAction3.text = Lang.Get(labelAction3.text);
			labelAction4.text = Lang.Get(labelAction4.text);
			
			labelActionButton1.text = Lang.Get(labelActionButton1.text);
			labelActionButton2.text = Lang.Get(labelActionButton2.text);
			labelActionButton3.text = Lang.Get(labelActionButton3.text);

			ShowTuto1();
		}
		else if(Application.loadedLevelName == "M1N2" || Application.loadedLevelName == "M1N3")
		{
			// M1N2 and M1N3 share a shorter tutorial that needs only this subset. The fields left
			// unset here are not read by ShowTuto2 or by CloseTuto's matching branch.
			InitStartMenu();

			background1 = transform.Find("Tuto/Background1").GetComponent<UISprite>();
			
			angelo1 = transform.Find("Tuto/Angelo1").GetComponent<UISprite>();
			angelo2 = transform.Find("Tuto/Angelo2").GetComponent<UISprite>();
			
			label1 = transform.Find("Tuto/Label1").GetComponent<UILabel>();
			label2 = transform.Find("Tuto/Label2").GetComponent<UILabel>();
						
			labelAction1 = transform.Find("Tuto/LabelAction1").GetComponent<UILabel>();
						
			labelActionButton1 = transform.Find("Tuto/LabelActionButton1").GetComponent<UILabel>();
			labelActionButton2 = transform.Find("Tuto/LabelActionButton2").GetComponent<UILabel>();

			fakeButton1 = transform.Find("Tuto/FakeButtonPush").gameObject;
			
			buttonCloseTuto = transform.Find("Tuto/ButtonPlay").GetComponent<UISprite>();
			
			label1.text = Lang.Get(label1.text);
			label2.text = Lang.Get(label2.text);
			
			labelAction1.text = Lang.Get(labelAction1.text);
			
			labelActionButton1.text = Lang.Get(labelActionButton1.text);
			
			ShowTuto2();
		}
		else
		{
			// Every other scene skips the tutorial and shows the objective panels at once.
			InitStartMenu();
			ShowStartMenu();
		}
	}



	/// <summary>
	/// Plays the M1N1 tutorial. Each piece is first hidden (alpha 0, scale 0.3 or 0, action-button
	/// labels raised 40 units), then tweens bring the pieces back group by group. Each
	/// SetDelay(timeToDelay += n) advances the shared clock and uses the new value, so every delay
	/// is an absolute time from this call. Traced: fakeButton1 starts at 0.8 s, labelActionButton1
	/// at 1.75, background1 at 2.15, fakeButton2 at 3.55, background2 at 4.9, labelActionButton3 at
	/// 6.3, background3 at 6.7, and buttonCloseTuto last at 8.0.
	/// </summary>
	private void ShowTuto1()
	{
		Debug.Log (Camera.main.aspect);
		// Same aspect test as Init. This branch places every tutorial element for narrow screens
		// and grows the groups to 0.8 instead of 1. It also moves buttonPlay, and because it runs
		// after InitStartMenu's own narrow-screen placement, this position is the one that stays.
		if (Camera.main.aspect <= 1.55f) {
			background1.transform.localPosition = new Vector3(-256f, 153f, 0f);
			angelo1.transform.localPosition = new Vector3(-354f, 153f, 0f);
			labelAction1.transform.localPosition = new Vector3(-188f, 212f, 0f);
			label1.transform.localPosition = new Vector3(-191f, 128f, 0f);
			
			label2.transform.localPosition = new Vector3(316f, 126f, 0f);
			labelAction2.transform.localPosition = new Vector3(320f, 227f, 0f);
			angelo2.transform.localPosition = new Vector3(148f, 170f, 0f);
			background2.transform.localPosition = new Vector3(253f, 161f, 0f);
			
			angelo4.transform.localPosition = new Vector3(177f, -149f, 0f);
			label3.transform.localPosition = new Vector3(-8f, -157f, 0f);
			labelAction4.transform.localPosition = new Vector3(83f, -95f, 0f);
			labelAction3.transform.localPosition = new Vector3(-101f, -95f, 0f);
			
			background3.transform.localPosition = new Vector3(-5f, -158f, 0f);
			angelo3.transform.localPosition = new Vector3(-204f, -149f, 0f);
			
			buttonPlay.transform.localPosition = new Vector3(-6f, -265f, 0f);
			
			fakeButton1.transform.localPosition = new Vector3(-405f, -265f, 0f);
			
			labelActionButton1.transform.localPosition = new Vector3(-404f, -147f, 0f);
			
			labelActionButton2.transform.localPosition = new Vector3(405f, -147f, 0f);
			
			fakeButton2.transform.localPosition = new Vector3(406f, -264f, 0f);
			
			labelActionButton3.transform.localPosition = new Vector3(405f, -80f, 0f);
			
			
			// On met toutes les images à 0
			
			// Aspect 1
			
			DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 0f, 0f);
			
			DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 0f, 0f);
			
			// Backgrounds start at 0.3 so the OutBack tween to 0.8 pops them in; the fake button
			// starts at 0 and stays invisible until its own tween.
			background1.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			
			fakeButton1.transform.localScale = new Vector3(0f, 0f, 0f);
			
			// The later DOLocalMoveY reads this raised y and targets y - 40, so the label slides
			// back to its placed position. The raise must happen first, or the label would end 40
			// units too low.
			labelActionButton1.transform.localPosition = new Vector3(labelActionButton1.transform.localPosition.x,  labelActionButton1.transform.localPosition.y + 40f, labelActionButton1.transform.localPosition.z);
			
			// Aspect 2
			
			DOTween.ToAlpha(()=> background2.color, x=> background2.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelActionButton2.color, x=> labelActionButton2.color = x, 0f, 0f);
			
			DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction2.color, x=> labelAction2.color = x, 0f, 0f);
			
			background2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			
			fakeButton2.transform.localScale = new Vector3(0f, 0f, 0f);
			
			labelActionButton2.transform.localPosition = new Vector3(labelActionButton2.transform.localPosition.x, labelActionButton2.transform.localPosition.y + 40f, labelActionButton2.transform.localPosition.z);
			
			// Aspect 3
			
			DOTween.ToAlpha(()=> background3.color, x=> background3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelActionButton3.color, x=> labelActionButton3.color = x, 0f, 0f);
			
			DOTween.ToAlpha(()=> angelo3.color, x=> angelo3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> angelo4.color, x=> angelo4.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> label3.color, x=> label3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction3.color, x=> labelAction3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction4.color, x=> labelAction4.color = x, 0f, 0f);
			
			background3.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			
			labelActionButton3.transform.localPosition = new Vector3(labelActionButton3.transform.localPosition.x, labelActionButton3.transform.localPosition.y + 40f, labelActionButton3.transform.localPosition.z);
			
			buttonCloseTuto.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			
			DOTween.ToAlpha(()=> buttonCloseTuto.color, x=> buttonCloseTuto.color = x, 0f, 0f);
			
			
			// The first element appears 0.8 s after this call; every later delay adds onto this
			// value.
			float timeToDelay = 0.8f;
			
			
			// Aspect 1
			
			fakeButton1.transform.DOScale(0.8f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay);
			
			// The label slides down and fades in together at 1.75 s (0.8 + 0.95), after the fake
			// button's 0.4 s pop has ended at 1.2 s.
			labelActionButton1.transform.DOLocalMoveY(labelActionButton1.transform.localPosition.y - 40f, 0.3f).SetEase(Ease.OutSine).SetDelay(timeToDelay += 0.95f);
			DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 1f, 0.2f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			
			background1.transform.DOScale(0.8f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);
			
			DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			// angelo1 fades in at 2.35 s. label1 and labelAction1 reuse that delay without
			// advancing it, so all three appear together.
			DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.2f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			
			// Aspect 2
			
			fakeButton2.transform.DOScale(0.8f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 1.2f);
			
			// The second group repeats the first group's spacing, starting 1.2 s after angelo1:
			// fake button at 3.55 s, label at 4.5, background at 4.9, and angelo2 with its texts
			// at 5.1.
			labelActionButton2.transform.DOLocalMoveY(labelActionButton2.transform.localPosition.y - 40f, 0.3f).SetEase(Ease.OutSine).SetDelay(timeToDelay += 0.95f);
			DOTween.ToAlpha(()=> labelActionButton2.color, x=> labelActionButton2.color = x, 1f, 0.2f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			
			background2.transform.DOScale(0.8f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);
			
			DOTween.ToAlpha(()=> background2.color, x=> background2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.2f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction2.color, x=> labelAction2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			
			// Aspect 3
			labelActionButton3.transform.DOLocalMoveY(labelActionButton3.transform.localPosition.y - 40f, 0.3f).SetEase(Ease.OutSine).SetDelay(timeToDelay += 1.2f);
			// The third group has no fake button, and its pieces follow in short 0.1 s steps:
			// labelActionButton3 at 6.3 s, background3 at 6.7, angelo3 at 6.9, labelAction3 at
			// 7.0, labelAction4 at 7.1, angelo4 at 7.2 and label3 at 7.3.
			DOTween.ToAlpha(() => labelActionButton3.color, x => labelActionButton3.color = x, 1f, 0.2f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			background3.transform.DOScale(0.8f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);
			
			DOTween.ToAlpha(()=> background3.color, x=> background3.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo3.color, x=> angelo3.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.2f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction3.color, x=> labelAction3.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction4.color, x=> labelAction4.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo4.color, x=> angelo4.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label3.color, x=> label3.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			
			
			// The close button appears last, at 8.0 s (7.3 + 0.7).
			buttonCloseTuto.transform.DOScale(0.8f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.7f);
			DOTween.ToAlpha(()=> buttonCloseTuto.color, x=> buttonCloseTuto.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);

			// Set at once rather than tweened. The angelo sprites are only faded, so their
			// narrow-screen size is fixed here.
			angelo1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			angelo2.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			angelo3.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			angelo4.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		else
		{
			// Wide-screen branch: the same hide-then-reveal sequence with the same times, but
			// positions stay as placed in the scene and the groups grow to full scale 1.
			DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 0f, 0f);

			DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 0f, 0f);

			background1.transform.localScale = new Vector3(0.3f,0.3f,0.3f);

			fakeButton1.transform.localScale = new Vector3(0f,0f,0f);

			labelActionButton1.transform.localPosition = new Vector3(labelActionButton1.transform.localPosition.x,  labelActionButton1.transform.localPosition.y + 40f, labelActionButton1.transform.localPosition.z);
			// Aspect 2
			DOTween.ToAlpha(()=> background2.color, x=> background2.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelActionButton2.color, x=> labelActionButton2.color = x, 0f, 0f);

			DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction2.color, x=> labelAction2.color = x, 0f, 0f);

			background2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			
			fakeButton2.transform.localScale = new Vector3(0f,0f,0f);

			labelActionButton2.transform.localPosition = new Vector3(labelActionButton2.transform.localPosition.x,  labelActionButton2.transform.localPosition.y + 40f, labelActionButton2.transform.localPosition.z);

			// Aspect 3
			DOTween.ToAlpha(()=> background3.color, x=> background3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelActionButton3.color, x=> labelActionButton3.color = x, 0f, 0f);

			DOTween.ToAlpha(()=> angelo3.color, x=> angelo3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> angelo4.color, x=> angelo4.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> label3.color, x=> label3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction3.color, x=> labelAction3.color = x, 0f, 0f);
			DOTween.ToAlpha(()=> labelAction4.color, x=> labelAction4.color = x, 0f, 0f);

			background3.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);	

			labelActionButton3.transform.localPosition = new Vector3(labelActionButton3.transform.localPosition.x, labelActionButton3.transform.localPosition.y + 40f, labelActionButton3.transform.localPosition.z);

			buttonCloseTuto.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

			DOTween.ToAlpha(()=> buttonCloseTuto.color, x=> buttonCloseTuto.color = x, 0f, 0f);

	
			float timeToDelay = 0.8f;


			// Aspect 1

			fakeButton1.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay);

			labelActionButton1.transform.DOLocalMoveY(labelActionButton1.transform.localPosition.y - 40f, 0.3f).SetEase(Ease.OutSine).SetDelay(timeToDelay += 0.95f);
			DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 1f, 0.2f).SetDelay(timeToDelay).SetEase(Ease.OutSine);


			background1.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);

			DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.2f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);


			// Aspect 2

			fakeButton2.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 1.2f);
			
			labelActionButton2.transform.DOLocalMoveY(labelActionButton2.transform.localPosition.y - 40f, 0.3f).SetEase(Ease.OutSine).SetDelay(timeToDelay += 0.95f);
			DOTween.ToAlpha(()=> labelActionButton2.color, x=> labelActionButton2.color = x, 1f, 0.2f).SetDelay(timeToDelay).SetEase(Ease.OutSine);


			background2.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);

			DOTween.ToAlpha(()=> background2.color, x=> background2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.2f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction2.color, x=> labelAction2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);


			// Aspect 3

			labelActionButton3.transform.DOLocalMoveY (labelActionButton3.transform.localPosition.y - 40f, 0.3f).SetEase (Ease.OutSine).SetDelay (timeToDelay += 1.2f);
			DOTween.ToAlpha (() => labelActionButton3.color, x => labelActionButton3.color = x, 1f, 0.2f).SetDelay (timeToDelay).SetEase (Ease.OutSine);

			background3.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);
			
			DOTween.ToAlpha(()=> background3.color, x=> background3.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo3.color, x=> angelo3.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.2f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction3.color, x=> labelAction3.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction4.color, x=> labelAction4.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo4.color, x=> angelo4.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label3.color, x=> label3.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.1f).SetEase(Ease.OutSine);


			buttonCloseTuto.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.7f);
			DOTween.ToAlpha(()=> buttonCloseTuto.color, x=> buttonCloseTuto.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);


		}
	}

	/// <summary>
	/// Plays the shorter M1N2/M1N3 tutorial: one fake button with its action label, the first card,
	/// angelo2 and label2 alongside it, then the close button. Traced delays: fakeButton1 at 0.8 s,
	/// labelActionButton1 at 1.75, background1 at 2.15, then angelo1, label1, labelAction1, angelo2
	/// and label2 together at 2.55, and buttonCloseTuto at 3.5.
	/// </summary>
	private void ShowTuto2()
	{
		Debug.Log (Camera.main.aspect);
		// On narrow screens only the fake button and its label move; the other pieces keep their
		// scene positions.
		if (Camera.main.aspect <= 1.55f) {
			fakeButton1.transform.localPosition = new Vector3(-388f, -264f, 0f);
			
			labelActionButton1.transform.localPosition = new Vector3(-385f, -147f, 0f);
		}
		
		DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 0f, 0f);
		DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 0f, 0f);
		
		DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 0f, 0f);
		DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 0f, 0f);
		DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 0f, 0f);
		
		background1.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
		
		fakeButton1.transform.localScale = new Vector3(0f,0f,0f);
		
		// Raised 40 here so that the later DOLocalMoveY, which reads this y, brings the label back
		// down to where it was placed.
		labelActionButton1.transform.localPosition = new Vector3(labelActionButton1.transform.localPosition.x,  labelActionButton1.transform.localPosition.y + 40f, labelActionButton1.transform.localPosition.z);
		// Aspect 2
		
		DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 0f, 0f);
		DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 0f, 0f);
		
		buttonCloseTuto.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		
		DOTween.ToAlpha(()=> buttonCloseTuto.color, x=> buttonCloseTuto.color = x, 0f, 0f);
		
		
		float timeToDelay = 0.8f;
		
		// Aspect 1
		
		fakeButton1.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay);
		
		labelActionButton1.transform.DOLocalMoveY(labelActionButton1.transform.localPosition.y - 40f, 0.3f).SetEase(Ease.OutSine).SetDelay(timeToDelay += 0.95f);
		DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 1f, 0.2f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
		
		
		background1.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.4f);
		
		DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
		// This step advances by 0.4 s, not the 0.2 s used in ShowTuto1, and the second card's
		// angelo2 and label2 share the same 2.55 s delay.
		DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 1f, 0.25f).SetDelay(timeToDelay += 0.4f).SetEase(Ease.OutSine);
		DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
		DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
		
		
		// Aspect 2
		DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
		DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
		
		
		buttonCloseTuto.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.95f);

		DOTween.ToAlpha(()=> buttonCloseTuto.color, x=> buttonCloseTuto.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
	}
	/// <summary>
	/// Assigns 16 whatever the current value, so a higher stored value is replaced as well.
	/// </summary>
	public void UnlockUpToLevel16()
	{
		SaveManager.singleton._maxLevelUnlocked = 16;
	}
	/// <summary>
	/// Dismisses the tutorial of the current scene. Every tutorial piece fades to alpha 0 in 0.1 s,
	/// the close and fake buttons are deactivated at once, and ShowStartMenu follows 0.2 s later.
	/// On any other scene it does nothing.
	/// </summary>
	public void CloseTuto()
	{
		if(Application.loadedLevelName == "M1N1")
		{
			// Kept at 0 so that all the fades run together.
			float timeToDelay = 0f;
			
			
			DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			// Aspect 2
			
			DOTween.ToAlpha(()=> labelActionButton2.color, x=> labelActionButton2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> background2.color, x=> background2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction2.color, x=> labelAction2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			
			// Aspect 3
			DOTween.ToAlpha(()=> labelActionButton3.color, x=> labelActionButton3.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> background3.color, x=> background3.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo3.color, x=> angelo3.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction3.color, x=> labelAction3.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction4.color, x=> labelAction4.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo4.color, x=> angelo4.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> label3.color, x=> label3.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);

			// Deactivated rather than faded, so these objects disappear at once and an inactive
			// object gets no input.
			buttonCloseTuto.gameObject.SetActive(false);

			fakeButton1.SetActive(false);

			fakeButton2.SetActive(false);
			
			// DOVirtual.DelayedCall runs ShowStartMenu after 0.2 s, once the 0.1 s fades have
			// finished, so the objective panels do not grow over a card that is still visible.
			DOVirtual.DelayedCall(0.2f,()=>ShowStartMenu());
		}
		else if(Application.loadedLevelName == "M1N2" || Application.loadedLevelName == "M1N3")
		{
			float timeToDelay = 0f;
			
			
			DOTween.ToAlpha(()=> labelActionButton1.color, x=> labelActionButton1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> background1.color, x=> background1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> angelo1.color, x=> angelo1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label1.color, x=> label1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> labelAction1.color, x=> labelAction1.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			

			// Aspect 2
			
			DOTween.ToAlpha(()=> labelActionButton2.color, x=> labelActionButton2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			
			DOTween.ToAlpha(()=> angelo2.color, x=> angelo2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
			DOTween.ToAlpha(()=> label2.color, x=> label2.color = x, 0f, 0.1f).SetDelay(timeToDelay).SetEase(Ease.OutSine);


			// Only fakeButton1 is found on these scenes, so only it is deactivated.
			buttonCloseTuto.gameObject.SetActive(false);

			fakeButton1.SetActive(false);


			DOVirtual.DelayedCall(0.2f,()=>ShowStartMenu());
		}
	}

	/// <summary>
	/// Prepares the pre-level screen without showing it. It fills the three panels' text, hides
	/// their check marks and shrinks them to 0, sets buttonPlay to scale 0.3 and alpha 0, and sets
	/// up the collectable counter. R.get.objManager.objectives must hold at least three entries.
	/// ShowStartMenu, directly or through a tutorial, then animates these pieces in.
	/// </summary>
	private void InitStartMenu()
	{
		panelObj1.labelObjective.text = R.get.objManager.objectives[0].desc;
		panelObj2.labelObjective.text = R.get.objManager.objectives[1].desc;
		panelObj3.labelObjective.text = R.get.objManager.objectives[2].desc;
		
		// Both marks start hidden; ValidateObjectives later fades in exactly one of them per
		// panel.
		panelObj1.checkYes.alpha = 0f;
		panelObj2.checkYes.alpha = 0f;
		panelObj3.checkYes.alpha = 0f;
		
		panelObj1.checkNo.alpha = 0f;
		panelObj2.checkNo.alpha = 0f;
		panelObj3.checkNo.alpha = 0f;
		
		panelObj1.transform.localScale = new Vector3(0f,0f,0f);
		panelObj2.transform.localScale = new Vector3(0f,0f,0f);
		panelObj3.transform.localScale = new Vector3(0f,0f,0f);
		
		buttonPlay.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
		DOTween.ToAlpha(()=> buttonPlay.color, x=> buttonPlay.color = x, 0f, 0f);

		//=====
		// Collectable obj
		//=====

		_obj1GO = GameObject.Find("ObjectiveManager/Obj1");
		_obj2GO = GameObject.Find("ObjectiveManager/Obj2");
		_obj3GO = GameObject.Find("ObjectiveManager/Obj3");

		// Each of these three checks overwrites _typeObject, the total label and _countObjMax.
		// When several objectives carry ObjGetXItem, Obj3's values win over Obj2's, and Obj2's
		// over Obj1's.
		if(_obj1GO.GetComponent<ObjGetXItem>() != null)
		{
			_typeObject = _obj1GO.GetComponent<ObjGetXItem>()._itemType;
			// The label reads " / " followed by the item list size; with 8 items it shows " / 8"
			// next to the running count.
			_objCountTotal.GetComponent<UILabel>().text = " / " +  _obj1GO.GetComponent<ObjGetXItem>().items.Count;
			_countObjMax = _obj1GO.GetComponent<ObjGetXItem>().items.Count;
		}
		if(_obj2GO.GetComponent<ObjGetXItem>() != null)
		{
			_typeObject = _obj2GO.GetComponent<ObjGetXItem>()._itemType;
			_objCountTotal.GetComponent<UILabel>().text = " / " + _obj2GO.GetComponent<ObjGetXItem>().items.Count;
			
			_countObjMax = _obj2GO.GetComponent<ObjGetXItem>().items.Count;
		}
		if(_obj3GO.GetComponent<ObjGetXItem>() != null)
		{
			_typeObject = _obj3GO.GetComponent<ObjGetXItem>()._itemType;
			_objCountTotal.GetComponent<UILabel>().text = " / " + _obj3GO.GetComponent<ObjGetXItem>().items.Count;
			_countObjMax = _obj3GO.GetComponent<ObjGetXItem>().items.Count;
		}

		// The counter widgets stay at scale 0 until HideObjectives grows them when the level
		// starts.
		_assetToCollect.transform.localScale = new Vector3(0f,0f,0f);
		_objCount.transform.localScale = new Vector3(0f, 0f, 0f);
		_objCountTotal.transform.localScale = new Vector3(0f, 0f, 0f);

		// Battery

		if(_typeObject != string.Empty && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0] == false)
		{
			// A model is created only when a collectable type is set and objective 0 is not yet
			// saved as done for this scene. Update, HideObjectives and AddMoreToScoreSpecialObject
			// use the same test. Each branch loads a prefab from Resources under ObjectivesAssets,
			// parents it to _assetToCollect and gives it a hand-set offset, rotation and scale.
			if(_typeObject == "Piles")
			{
				GameObject battery = (GameObject)Instantiate(Resources.Load("ObjectivesAssets/Battery")as GameObject);
				battery.transform.parent = _assetToCollect.transform;
				battery.transform.localPosition = new Vector3( 28.70f, 2f, 0f);
				battery.transform.localEulerAngles = new Vector3(0f, 0f, -30f);
				battery.transform.localScale = new Vector3(65f,65f,65f);
			}
			else if(_typeObject == "Pieces")
			{
				GameObject piece = (GameObject)Instantiate(Resources.Load("ObjectivesAssets/Coin")as GameObject);
				piece.transform.parent = _assetToCollect.transform;
				piece.transform.localPosition = new Vector3( 21f, 0f, 0f);
				piece.transform.localScale = new Vector3(35f,35f,35f);
			}
			else if(_typeObject == "Casques")
			{
				GameObject hat = (GameObject)Instantiate(Resources.Load("ObjectivesAssets/Hat")as GameObject);
				hat.transform.parent = _assetToCollect.transform;
				hat.transform.localPosition = new Vector3( 14.80f, -16.60f, -1f);
				hat.transform.localEulerAngles = new Vector3(15f, 90f, -6.0f);
				hat.transform.localScale = new Vector3(800f,800f,800f);
			}	
			else if(_typeObject == "Clefs")
			{
				GameObject key = (GameObject)Instantiate(Resources.Load("ObjectivesAssets/key")as GameObject);
				key.transform.parent = _assetToCollect.transform;
				key.transform.localPosition = new Vector3( 25.2f, -5f, -0f);
				key.transform.eulerAngles = new Vector3(0f, 0f, -80f);
				key.transform.localScale = new Vector3(50f,50f,50f);
			}
			else
			{
				// Any other type falls back to the battery prefab, at a slightly different offset
				// from the "Piles" branch.
				GameObject battery = (GameObject)Instantiate(Resources.Load("ObjectivesAssets/Battery")as GameObject);
				battery.transform.parent = _assetToCollect.transform;
				battery.transform.localPosition = new Vector3( 24f, -2.80f, 0f);
				battery.transform.localEulerAngles = new Vector3(0f, 0f, -30f);
				battery.transform.localScale = new Vector3(65f,65f,65f);
			}
		}

		Debug.Log (Camera.main.aspect);
		
		// Narrow-screen HUD layout, using the same aspect test as Init; these absolute local
		// positions replace the scene ones. On M1N1, ShowTuto1 runs after this and moves
		// buttonPlay again.
		if (Camera.main.aspect <= 1.55f) {
			buttonPlay.transform.localPosition = new Vector3(375f, -255f, 0f);

			_pushButtonGB.transform.localPosition = new Vector3(-387f, -276f, 0f);
			_jumpButtonGB.transform.localPosition = new Vector3(387f, -276f, 0f);
			_pauseButtonGB.transform.localPosition = new Vector3(437f, 298f, 0f);

			_labelCupackeGB.transform.localPosition = new Vector3( -365f, 253f, 0f);
			_labelTotalScoreGB.transform.localPosition = new Vector3(-325f, 320f, 0f);
			_collectableObjectifPanel.transform.localPosition = new Vector3(-100f, 27.3f, 0f);
		}
	}
	/// <summary>
	/// Counts one collected item while the counter is active (a type is set and objective 0 is not
	/// saved as done), and pops the count from scale 0.1 to 1. Update copies _countObj into the
	/// label on the next frame. When the count equals _countObjMax, the counter widgets shrink away
	/// after 2 s. With a max of 5, the fifth pickup triggers this; a sixth would not, because the
	/// test is equality.
	/// </summary>
	public void AddMoreToScoreSpecialObject()
	{
		if(_typeObject != string.Empty && SaveManager.singleton._levelObjectifs [Application.loadedLevelName][0] == false) {
				_countObj++;
			_objCount.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			_objCount.transform.DOScale(1f, 0.25f).SetEase(Ease.OutBack);

			if(_countObjMax == _countObj)
			{
				_objCount.transform.DOScale(0f, 0.25f).SetEase(Ease.InBack).SetDelay(2f);
				_objCountTotal.transform.DOScale(0f, 0.25f).SetEase(Ease.InBack).SetDelay(2f);
				_assetToCollect.transform.GetComponentInChildren<Transform>().DOScale(0f, 0.25f).SetEase(Ease.InBack).SetDelay(2f);
			}
		}
	}


	/// <summary>
	/// Grows the three objective panels and then buttonPlay. Traced delays: panel 1 at 0.35 s,
	/// panel 2 at 0.55 and panel 3 at 0.75, which finishes at 1.15 s and calls
	/// SetWaitInputObjectives to arm the start input. buttonPlay then grows and fades in at 1.3 s.
	/// Input that arrives before 1.15 s does not start the level.
	/// </summary>
	public void ShowStartMenu()
	{
		float timeToDelay = 0.35f;
		
		panelObj1.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay);
		panelObj2.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.2f);
		panelObj3.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.2f).OnComplete(SetWaitInputObjectives);
		
		buttonPlay.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).SetDelay(timeToDelay += 0.55f);
		DOTween.ToAlpha(()=> buttonPlay.color, x=> buttonPlay.color = x, 1f, 0.25f).SetDelay(timeToDelay).SetEase(Ease.OutSine);
	}
	
	/// <summary>
	/// Runs as the OnComplete of panel 3's grow tween. It is the only place in this class that sets
	/// onWaitAfterObjectives to true.
	/// </summary>
	private void SetWaitInputObjectives()
	{
		onWaitAfterObjectives = true;
	}
	

	/// <summary>
	/// Every start path calls this right after R.get.main.StartLevel. It shrinks the panels in 0.1
	/// s each, staggered by 0.05 s, calls R.get.player.StartLevel, and grows the collectable
	/// widgets after 0.25 s while the counter is active. It does not touch onWaitAfterObjectives;
	/// callers clear it first.
	/// </summary>
	private void HideObjectives()
	{
		panelObj1.transform.DOScale(0f,0.1f).SetEase(Ease.InBack);
		panelObj2.transform.DOScale(0f,0.1f).SetEase(Ease.InBack).SetDelay(0.05f);
		panelObj3.transform.DOScale(0f,0.1f).SetEase(Ease.InBack).SetDelay(0.1f);

		R.get.player.StartLevel();

		if(_typeObject != string.Empty && SaveManager.singleton._levelObjectifs [Application.loadedLevelName][0] == false)
		{
			_assetToCollect.transform.DOScale(1f, 0.15f).SetEase(Ease.InBack).SetDelay(0.25f);
			_objCount.transform.DOScale(1f, 0.15f).SetEase(Ease.InBack).SetDelay(0.25f);
			_objCountTotal.transform.DOScale(1f, 0.15f).SetEase(Ease.InBack).SetDelay(0.25f);
		}
	}
	
	/// <summary>
	/// Brings the objective panels back at the end of the level. Each starts above its slot (760 to
	/// 130, 660 to 0, 560 to -130, so 630 to 690 units of travel), enlarged to 1.4 and tilted 15
	/// degrees. Each then slides down, shrinks to 1 and straightens, with starts staggered at 0.3,
	/// 0.4 and 0.5 s. Panel 3's rotation ends at 0.95 s and calls ValidateObjectives, while the
	/// counter widgets shrink away.
	/// </summary>
	public void ShowEndMenu()
	{
		panelObj1.labelObjective.text = R.get.objManager.objectives[0].desc;
		panelObj2.labelObjective.text = R.get.objManager.objectives[1].desc;
		panelObj3.labelObjective.text = R.get.objManager.objectives[2].desc;

		panelObj1.transform.localPosition = new Vector3(0f,760f,0f);
		panelObj2.transform.localPosition = new Vector3(0f,660f,0f);
		panelObj3.transform.localPosition = new Vector3(0f,560f,0f);
		
		panelObj1.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		panelObj2.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		panelObj3.transform.localScale = new Vector3(1.4f,1.4f,1.4f);
		
		panelObj1.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,15f));
		panelObj2.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,15f));
		panelObj3.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,15f));
		
		panelObj1.transform.DOLocalMoveY(130,0.4f).SetEase(Ease.OutSine).SetDelay(0.3f);
		panelObj2.transform.DOLocalMoveY(0,0.4f).SetEase(Ease.OutSine).SetDelay(0.4f);
		panelObj3.transform.DOLocalMoveY(-130,0.4f).SetEase(Ease.OutSine).SetDelay(0.5f);
		
		panelObj1.transform.DOScale(1f,0.4f).SetEase(Ease.OutSine).SetDelay(0.3f);
		panelObj2.transform.DOScale(1f,0.4f).SetEase(Ease.OutSine).SetDelay(0.4f);
		panelObj3.transform.DOScale(1f,0.4f).SetEase(Ease.OutSine).SetDelay(0.5f);
		
		panelObj1.transform.DOLocalRotate(Vector3.zero,0.45f).SetEase(Ease.OutSine).SetDelay(0.3f);
		panelObj2.transform.DOLocalRotate(Vector3.zero,0.45f).SetEase(Ease.OutSine).SetDelay(0.4f);
		panelObj3.transform.DOLocalRotate(Vector3.zero,0.45f).SetEase(Ease.OutSine).SetDelay(0.5f).OnComplete(ValidateObjectives);

		_objCount.transform.DOScale(0f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);
		_objCountTotal.transform.DOScale(0f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);
		_assetToCollect.transform.GetComponentInChildren<Transform>().DOScale(0f, 0.25f).SetEase(Ease.InBack).SetDelay(0.3f);
	}
	
	/// <summary>
	/// Reveals one check mark per panel from R.get.objManager.objectives[i].completed: checkYes
	/// when completed, checkNo otherwise. Each mark starts at scale 1.3 and local y 30, then drops
	/// to y 0 and scale 1 over 0.3 s while fading in over 0.2 s. Panels are staggered at 0, 0.15
	/// and 0.3 s. InitStartMenu left both marks at alpha 0, so only the chosen one shows.
	/// </summary>
	public void ValidateObjectives()
	{
		// Obj 1
		if(R.get.objManager.objectives[0].completed)
		{
			panelObj1.checkYes.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj1.checkYes.transform.localPosition = new Vector3(panelObj1.checkYes.transform.localPosition.x,30f,panelObj1.checkYes.transform.localPosition.z);
			panelObj1.checkYes.transform.DOScale(1f,0.3f).SetEase(Ease.InSine);
			panelObj1.checkYes.transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.InSine);
			DOTween.ToAlpha(()=> panelObj1.checkYes.color, x=> panelObj1.checkYes.color = x, 1f, 0.2f).SetEase(Ease.InSine);
		}
		else
		{
			panelObj1.checkNo.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj1.checkNo.transform.localPosition = new Vector3(panelObj1.checkNo.transform.localPosition.x,30f,panelObj1.checkNo.transform.localPosition.z);
			panelObj1.checkNo.transform.DOScale(1f,0.3f).SetEase(Ease.InSine);
			panelObj1.checkNo.transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.InSine);
			DOTween.ToAlpha(()=> panelObj1.checkNo.color, x=> panelObj1.checkNo.color = x, 1f, 0.2f).SetEase(Ease.InSine);
		}
		
		// Obj 2
		if(R.get.objManager.objectives[1].completed)
		{
			panelObj2.checkYes.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj2.checkYes.transform.localPosition = new Vector3(panelObj2.checkYes.transform.localPosition.x,30f,panelObj2.checkYes.transform.localPosition.z);
			panelObj2.checkYes.transform.DOScale(1f,0.3f).SetEase(Ease.InSine).SetDelay(0.15f);
			panelObj2.checkYes.transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.InSine).SetDelay(0.15f);
			DOTween.ToAlpha(()=> panelObj2.checkYes.color, x=> panelObj2.checkYes.color = x, 1f, 0.2f).SetEase(Ease.InSine).SetDelay(0.15f);
		}
		else
		{
			panelObj2.checkNo.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj2.checkNo.transform.localPosition = new Vector3(panelObj2.checkNo.transform.localPosition.x,30f,panelObj2.checkNo.transform.localPosition.z);
			panelObj2.checkNo.transform.DOScale(1f,0.3f).SetEase(Ease.InSine).SetDelay(0.15f);
			panelObj2.checkNo.transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.InSine).SetDelay(0.15f);
			DOTween.ToAlpha(()=> panelObj2.checkNo.color, x=> panelObj2.checkNo.color = x, 1f, 0.2f).SetEase(Ease.InSine).SetDelay(0.15f);
		}
		
		// Obj 3
		if(R.get.objManager.objectives[2].completed)
		{
			panelObj3.checkYes.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj3.checkYes.transform.localPosition = new Vector3(panelObj3.checkYes.transform.localPosition.x,30f,panelObj3.checkYes.transform.localPosition.z);
			panelObj3.checkYes.transform.DOScale(1f,0.3f).SetEase(Ease.InSine).SetDelay(0.3f);
			panelObj3.checkYes.transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.InSine).SetDelay(0.3f);
			DOTween.ToAlpha(()=> panelObj3.checkYes.color, x=> panelObj3.checkYes.color = x, 1f, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
		}
		else
		{
			panelObj3.checkNo.transform.localScale = new Vector3(1.3f,1.3f,1.3f);
			panelObj3.checkNo.transform.localPosition = new Vector3(panelObj3.checkNo.transform.localPosition.x,30f,panelObj3.checkNo.transform.localPosition.z);
			panelObj3.checkNo.transform.DOScale(1f,0.3f).SetEase(Ease.InSine).SetDelay(0.3f);
			panelObj3.checkNo.transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.InSine).SetDelay(0.3f);
			DOTween.ToAlpha(()=> panelObj3.checkNo.color, x=> panelObj3.checkNo.color = x, 1f, 0.2f).SetEase(Ease.InSine).SetDelay(0.3f);
		}
	}
	
	/// <summary>
	/// Shows the combo multiplier only for combos above 1; 0 and 1 leave everything unchanged. The
	/// number label is set to "x" plus the combo, for example "x4", and grows from font size 5 to
	/// 60 in 0.3 s with an OutBack overshoot. A combo particle clone is also spawned at
	/// _particleCombo. The caption label regrows only when combo is 2, the only integer between 1
	/// and 3, so it pops once when the combo first reaches 2 and holds at higher counts.
	/// </summary>
	public void UpdateCombo(int combo)
	{
		if(combo > 1)
		{
				labelCombo.alpha = 1f;
				labelComboTxt.alpha = 1f;
				labelCombo.text = "x" + combo;
				labelCombo.fontSize = 5;
			if(combo < 3)
			{
				labelComboTxt.fontSize = 5;
				DOTween.To(()=> labelComboTxt.fontSize, x=> labelComboTxt.fontSize = x, 60, 0.30f).SetEase(Ease.OutBack);
			}
			DOTween.To(()=> labelCombo.fontSize, x=> labelCombo.fontSize = x, 60, 0.30f).SetEase(Ease.OutBack);

			GameObject particleComboClone = Instantiate(_particlePrefabCombo, _particleCombo.transform.position, _particleCombo.transform.rotation) as GameObject;
		}
	}
	
	/// <summary>
	/// Starts the trick result sequence. typePlaquage 0, 1 or 2 picks the text, multiplier text,
	/// font, sound and particle; any other value matches no case, so the labels keep their previous
	/// text and font while the animation still runs. The labels then pop from font size 72 to 60.
	/// labelPlaquage's 0.03 s fade-in completes into FadeLabelPlaquage, which carries the sequence
	/// on, and okShowScore stays false until EndTrick.
	/// </summary>
	public void SetLabelPlaquage(int typePlaquage)
	{
		okShowScore = false;
		
		// Emission is turned on for both systems whatever the result.
		_particleComboGood.enableEmission = true;
		_particleComboPerfect.enableEmission = true;

		switch(typePlaquage)
		{
			
		case 0:
			labelPlaquage.text = Lang.Get ("OK");
				labelPlaquage.bitmapFont = _passableFont;
				// Only display text is set here; this method computes no score.
				labelMult.text = "x1";
				labelMult.bitmapFont = _passableFont;
				labelFinalScore.bitmapFont = _passableFont;
			R.get._soundManager.PlaySound(R.get._soundManager._comboOK);
			break;
		case 1:
				labelPlaquage.text = Lang.Get ("GOOD");
				labelMult.text = "x1.25";
				labelPlaquage.bitmapFont = _bienFont;
				labelMult.bitmapFont = _bienFont;
				labelFinalScore.bitmapFont = _bienFont;

			GameObject particleCloneGood = Instantiate (_particlePrefabComboGood, _particleComboGood.transform.position, _particleComboGood.transform.rotation) as GameObject;

			R.get._soundManager.PlaySound(R.get._soundManager._comboGood);
			break;
		case 2:
				labelPlaquage.text = Lang.Get ("PERFECT");
				labelMult.text = "x1.5!";

				labelPlaquage.bitmapFont = _parfaitFont;
				labelMult.bitmapFont = _parfaitFont;
				labelFinalScore.bitmapFont = _parfaitFont;

			GameObject particleClonePerfect = Instantiate (_particlePrefabComboPerfect, _particleComboPerfect.transform.position, _particleComboPerfect.transform.rotation) as GameObject;
			
			R.get._soundManager.PlaySound(R.get._soundManager._comboPerfect);

			// ACHIEVEMENT
			Achievement._perfectsCount ++;

			if(Achievement._perfectsCount == 25)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
			}
			// Each tier also re-sends the notifications of every lower tier; at 100, for example,
			// the 25, 50 and 100 notifications are all sent.
			if(Achievement._perfectsCount == 50)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
			}
			if(Achievement._perfectsCount == 100)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
			}
			if(Achievement._perfectsCount == 500)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach500Perfects);

			}
			if(Achievement._perfectsCount == 1000)
			{
				SaveManager.singleton.AchievmentNotification(Achievement._ach25Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach50Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach100Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach500Perfects);
				SaveManager.singleton.AchievmentNotification(Achievement._ach1000Perfects);

			}
			break;
		}
		
		labelFinalScore.alpha = 0f;
		labelPlaquage.alpha = 0f;	
		
		labelPlaquage.fontSize = 72;
		
		DOTween.ToAlpha(()=> labelPlaquage.color, x=> labelPlaquage.color = x, 1f, 0.03f).OnComplete(()=> FadeLabelPlaquage(typePlaquage));
		
		DOTween.To(()=> labelPlaquage.fontSize, x=> labelPlaquage.fontSize = x, 60, 0.17f);
		
		labelMult.alpha = 0f;	
		
		labelMult.fontSize = 72;
		
		// labelMult follows 0.08 s behind labelPlaquage, so the multiplier appears just after the
		// result text.
		DOTween.ToAlpha(()=> labelMult.color, x=> labelMult.color = x, 1f, 0.03f).SetDelay(0.08f);
		
		DOTween.To(()=> labelMult.fontSize, x=> labelMult.fontSize = x, 60, 0.17f).SetDelay(0.08f);
	}
	
	
	/// <summary>
	/// Second step, run when labelPlaquage finishes fading in. At 0.7 s it fades out the combo,
	/// result, multiplier and score labels over 0.1 s. At 0.8 s the final score label fades in and
	/// its font springs from 80 to 120 over 0.4 s with OutElastic, then completes into
	/// FadeFinalScore about 1.2 s after this call.
	/// </summary>
	public void FadeLabelPlaquage(int typePlaquage)
	{
		R.get._soundManager.PlaySound(R.get._soundManager._finalScore);

		DOTween.ToAlpha(()=> labelCombo.color, x=> labelCombo.color = x, 0f, 0.1f).SetDelay(0.7f);
		DOTween.ToAlpha(()=> labelComboTxt.color, x=> labelComboTxt.color = x, 0f, 0.1f).SetDelay(0.7f);

		DOTween.ToAlpha(()=> labelPlaquage.color, x=> labelPlaquage.color = x, 0f, 0.1f).SetDelay(0.7f);
		DOTween.ToAlpha(()=> labelMult.color, x=> labelMult.color = x, 0f, 0.1f).SetDelay(0.7f);
		
		DOTween.ToAlpha(()=> labelScore.color, x=> labelScore.color = x, 0f, 0.1f).SetDelay(0.7f);
		
		labelFinalScore.fontSize = 80;
		
		DOTween.ToAlpha(()=> labelFinalScore.color, x=> labelFinalScore.color = x, 1f, 0.03f).SetDelay(0.8f);
		
		DOTween.To(()=> labelFinalScore.fontSize, x=> labelFinalScore.fontSize = x, 120, 0.4f).SetEase(Ease.OutElastic).SetDelay(0.8f).OnComplete(()=> FadeFinalScore());
	}
	
	/// <summary>
	/// Last step. After 0.25 s the final score fades out and shrinks to font size 40 over 0.07 s,
	/// then EndTrick reopens okShowScore. At the same time it sets onTweenTotalScore, so Update
	/// shows the changing value each frame, and it rolls R.get.main.totalScore toward hiddenScore;
	/// EndTotalScore closes that phase.
	/// </summary>
	public void FadeFinalScore()
	{
		DOTween.ToAlpha(()=> labelFinalScore.color, x=> labelFinalScore.color = x, 0f, 0.03f).SetDelay(0.25f);
		
		DOTween.To(()=> labelFinalScore.fontSize, x=> labelFinalScore.fontSize = x, 40, 0.07f).SetDelay(0.25f).OnComplete(()=> EndTrick());
		
		onTweenTotalScore = true;
		
		// The end value hiddenScore is read once, when the tween is created. With InQuad easing a
		// roll from 1200 to 1500 moves slowly at first and fastest near the end, over 0.4 s.
		DOTween.To(()=> R.get.main.totalScore, x=> R.get.main.totalScore = x, R.get.main.hiddenScore, 0.4f).SetEase(Ease.InQuad).OnComplete(()=> EndTotalScore());
	}
	
	private void EndTrick()
	{
		okShowScore = true;
	}
	
	/// <summary>
	/// Writes hiddenScore directly, so the label ends on the exact target and not on the last value
	/// Update showed during the roll.
	/// </summary>
	private void EndTotalScore()
	{
		onTweenTotalScore = false;
		labelTotalScore.text = "" + R.get.main.hiddenScore;
	}
	
	/// <summary>
	/// Shows the plain score and hides the final score, but only while okShowScore is set. From
	/// SetLabelPlaquage until EndTrick, calls do nothing.
	/// </summary>
	public void ShowLabelScore()
	{
		if(okShowScore)
		{
			labelFinalScore.alpha = 0f;
			labelScore.alpha = 1f;
		}
	}
	
	/// <summary>
	/// Announces objective idObj, which must be 0, 1 or 2, unless the save already marks it as done
	/// for this scene. It plays a sound, puts the objective's text in the banner's second child
	/// label, slides the banner from y 410 to 320 in 0.2 s, and slides it back up after 1.2 s.
	/// </summary>
	public void ShowMiniObj(int idObj)
	{
		if(!SaveManager.singleton._levelObjectifs[Application.loadedLevelName][idObj])
		{
			R.get._soundManager.PlaySound(R.get._soundManager._objectiveDone);
			miniPanelObj.transform.GetChild(1).GetComponent<UILabel>().text = R.get.objManager.objectives[idObj].desc;
			miniPanelObj.transform.localPosition = new Vector3(0f,410f,0f);
			miniPanelObj.transform.DOLocalMoveY(320f,0.2f).SetEase(Ease.OutQuad);
			miniPanelObj.transform.DOLocalMoveY(410f,0.2f).SetEase(Ease.InQuad).SetDelay(1.2f);
		}
	}
	
	void Update ()
	{
		// Copies the collected count into its label every frame while the counter is active.
		if(_typeObject != string.Empty && SaveManager.singleton._levelObjectifs[Application.loadedLevelName][0] == false)
			_objCount.GetComponent<UILabel>().text = ""+_countObj;
		
		// Each frame starts a new short font-size tween: toward 175 while the total is rolling,
		// back to 70 otherwise. The score sound is started or stopped to match.
		if(onTweenTotalScore)
		{
			DOTween.To(()=> labelTotalScore.fontSize, x=> labelTotalScore.fontSize = x, 175, 0.08f).SetDelay(0.08f);
			
			R.get._soundManager.StartScoreUpdateSound();
			labelTotalScore.text = "" + R.get.main.totalScore; 
		}
		else
		{
			DOTween.To(()=> labelTotalScore.fontSize, x=> labelTotalScore.fontSize = x, 70, 0.05f).SetDelay(0.01f);
			
			R.get._soundManager.StopScoreUpdateSound();
		}
		
		// Keyboard start: once the panels have armed onWaitAfterObjectives, W or N starts the
		// level. The flag is cleared first, so the start runs one time.
		if(onWaitAfterObjectives)
		{
			if(Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.N))
			{
				onWaitAfterObjectives = false;
				R.get.main.StartLevel();
				HideObjectives();
			}
		}
		
		// The timer label is refreshed only while R.get.main.onPlay is set.
		if(R.get.main.onPlay)
		{
			UpdateTimerLevel();
		}
		
		// The flashes fire in objective order only: _objectivesFlashed must reach 1 before objective 1
		// can flash. An objective already saved as done skips its flash but moves the counter on,
		// so the later objectives can still flash.
		if ((R.get.objManager.objectives [0].completed || SaveManager.singleton._levelObjectifs [Application.loadedLevelName] [0]) && _objectivesFlashed == 0) {
			// objectives[0] to [2] must exist. Once _objectivesFlashed reaches 3, none of these
			// three checks can pass again.
			_objectivesFlashed ++;
			if (SaveManager.singleton._levelObjectifs [Application.loadedLevelName] [0] == false) {
				GameObject flashClone = Instantiate (_particlePrefabFlash, _flashParticles.transform.position, _flashParticles.transform.rotation) as GameObject;
			}
		}

		// The checks run top to bottom in the same frame, so objectives that complete together all
		// flash in that frame, in the order 0, 1, 2.
		if ((R.get.objManager.objectives [1].completed || SaveManager.singleton._levelObjectifs [Application.loadedLevelName] [1]) && _objectivesFlashed == 1) {
			_objectivesFlashed ++;
			if (SaveManager.singleton._levelObjectifs [Application.loadedLevelName] [1] == false) {
				GameObject flashClone = Instantiate (_particlePrefabFlash, _flashParticles.transform.position, _flashParticles.transform.rotation) as GameObject;
			}
		}

		if ((R.get.objManager.objectives [2].completed || SaveManager.singleton._levelObjectifs [Application.loadedLevelName] [2]) && _objectivesFlashed == 2) {
			_objectivesFlashed ++;
			if (SaveManager.singleton._levelObjectifs [Application.loadedLevelName] [2] == false) {
				GameObject flashClone = Instantiate (_particlePrefabFlash, _flashParticles.transform.position, _flashParticles.transform.rotation) as GameObject;
			}
		}
	}

	//==========================================

	// Boutons

	//==========================================

	private void UpdateTimerLevel()
	{
		labelTimerLevel.text = U.FormatSeconds(R.get.main.timerLevel);
	}	
	
	/// <summary>
	/// Button counterpart of the W/N keys in Update. It does nothing until the panels have finished
	/// growing, then starts the level once.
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
	/// While onWaitAfterObjectives is set, the push press also starts the level. It is forwarded to
	/// R.get.player.PushPressDown in every case, including the press that starts the level.
	/// </summary>
	public void PushPressDown()
	{
		// Start level
		if(onWaitAfterObjectives)
		{
			onWaitAfterObjectives = false;
			R.get.main.StartLevel();
			HideObjectives();
		}

		R.get.player.PushPressDown();
 	}	
	
	
	/// <summary>
	/// Forwarded unchanged to R.get.player. Unlike PushPressDown, jump presses never start the
	/// level.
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
