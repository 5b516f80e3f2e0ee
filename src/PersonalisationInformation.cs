using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's choices (character, hat, board, tricks, sound) and what the scenes hand to each
/// other (level IDs, inventory tab, free ticket). Sits on the InformationContainer; SaveManager
/// fills it from the save. In a level it dresses the player once with the chosen models.
/// </summary>
public class PersonalisationInformation : MonoBehaviour {

	[Header("Sound ---------------")]
	public bool _enableFXSounds;
	public bool _enableMusic;

	/// <summary>
	/// Resources paths: "Characters/", "Hats/" and "Skates/" followed by the item's _itemPathName.
	/// </summary>
	[Space(10)][Header("Chosen items ---------------")]
	public string _playerSelectedPath;
	public string _hatSelectedPath;
	public string _skateSelectedPath;
	public List<AllUnlockableElements.Trick> _listOfTricksSelected;

	/// <summary>
	/// ID of the level chosen on the map (1 to 45).
	/// </summary>
	[Space(10)][Header("Between scenes ---------------")]
	public int _levelID;
	public int _lastLevelPlayedID;
	/// <summary>
	/// Tab the Selection scene opens on: "Characters", "Hats", "Skates" or "Tricks".
	/// </summary>
	public string _typeOfInventory;
	public bool _freeTicket;
	public bool _canTranslate;
	public bool _unlockNewLevel;

	/// <summary>
	/// The tears of the end screen's character, played on a game over.
	/// </summary>
	[Space(10)][Header("In level ---------------")]
	public GameObject _tearsGameObject;
	/// <summary>
	/// Set when a level has had its one-time setup (DressUp), read when a scene has loaded. Cleared
	/// back on the map and by ReplayLevel, so the next level is set up again.
	/// </summary>
	public bool _doneOnceInGame;

	void OnLevelWasLoaded(int level)
	{
		if (R.get == null)
		{
			_doneOnceInGame = false;
		}
		else if (!_doneOnceInGame)
		{
			_doneOnceInGame = true;
			DressUp();
		}
	}

	/// <summary>
	/// The chosen character, hat and board on the player, and the character again on the end
	/// screen, where EndGameUI finds "<path>(Clone)/<path>_rig", with the tears on it.
	/// </summary>
	void DressUp()
	{
		Transform player = R.get.player.transform;
		Wear("Characters/" + _playerSelectedPath, player);
		if (_hatSelectedPath != string.Empty)
		{
			Wear("Hats/" + _hatSelectedPath, player);
		}
		Wear("Skates/" + _skateSelectedPath, player);

		GameObject winner = Wear("Characters/" + _playerSelectedPath, GameObject.Find("EndLevelUI/WinnerAngelo").transform);
		_tearsGameObject = GameObject.Find("EndLevelUI/WinnerAngelo/Tears");
		_tearsGameObject.transform.parent = winner.transform;
	}

	GameObject Wear(string path, Transform parent)
	{
		GameObject model = Instantiate(Resources.Load(path) as GameObject, parent.position, parent.rotation) as GameObject;
		model.transform.parent = parent;
		model.transform.localScale = Vector3.one;
		return model;
	}
}
