using UnityEngine;

/// <summary>
/// One per level scene: every level script reaches the level's parts through R.get. It also starts
/// the level, in the order the Init methods need.
/// </summary>
public class R : MonoBehaviour {

	public static R get;

	public Main main;
	public MenuManager menu;
	public ObjectiveManager objManager;
	public Player player;

	public SoundManagerInGame _soundManager;
	public EndGameUI _endGameUI;
	public LevelSaveLeaderBoard _levelSaveLeaderBoard;

	[Header("Cupcakes counter ---------------")]
	public TweenScale _cupcakesTweenScale;
	public GameObject _cupcakesparticles;

	// Main enables these on a win or a crash to bring the end screen in.
	[Space(10)]
	[Header("End screen tweeners ---------------")]
	public TweenAlpha _backgroundEndGame;
	public TweenScale _winnerAngeloEndGame;
	public TweenPosition _winnerAngeloPosEndGame;
	public TweenScale _typeOfMenuNameEndGame;
	public TweenScale _scorePanelEndGame;
	public TweenScale _cupcakesAndTimePanelEndGame;
	public TweenScale _objectivesPanelEndGame;

	void Awake()
	{
		get = this;
	}

	/// <summary>
	/// The objectives come first: MenuManager.Init shows their texts and hands the UI to the
	/// player, then EndGameUI finds its screen and hides the HUD. Runs before any level script's
	/// Update as long as R is the first object of the scene.
	/// </summary>
	void Start()
	{
		// The objectives' texts are read from Lang, which the map may not have set up.
		Lang.Init();
		objManager.Init();
		menu.Init();
		_endGameUI.Init();

		GameObject.Find("InformationContainer").GetComponent<MusicSound>().playInGameMusic();
	}
}
