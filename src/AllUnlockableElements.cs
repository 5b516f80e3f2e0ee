/*
 * Holds a fixed catalogue of unlockable characters, skates, hats and tricks, and splits it into
 * unlocked and locked sets. Init rebuilds the four catalogue lists and seeds each unlocked list
 * with one starting entry. DoUnlockCheck, also run from Start, walks each catalogue and sets every
 * entry's flag from membership in the matching unlocked list. It then rebuilds the four locked
 * lists from the entries that did not match. Because Init replaces the unlocked lists, names added
 * to them before Init are lost. The flags and locked lists reflect the unlocked lists only as of
 * the last DoUnlockCheck call.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllUnlockableElements : MonoBehaviour {

    /// <summary>
    /// Names of unlocked characters, compared with ItemUnlockable._itemPathName rather than
    /// _itemName. List.Contains compares strings ordinally, so case must match exactly.
    /// </summary>
    [HideInInspector]public List<string> _unlockedCharacters;
    [HideInInspector]public List<string> _unlockedSkates;
    [HideInInspector]public List<string> _unlockedHats;
    [HideInInspector]public List<string> _unlockedTricks;
    
	/// <summary>
	/// Locked lists are outputs of DoUnlockCheck: the catalogue keys missing from the matching
	/// unlocked list, in catalogue order. Each check replaces them with new lists, so repeated
	/// checks never accumulate duplicates.
	/// </summary>
	[HideInInspector]public List<string> _lockedCharacters;
	[HideInInspector]public List<string> _lockedSkates;
	[HideInInspector]public List<string> _lockedHats;
	[HideInInspector]public List<string> _lockedTricks;
	
    /// <summary>
    /// Catalogue lists. Init assigns fresh lists, so anything put here before Init is discarded.
    /// </summary>
    [HideInInspector]public List<ItemUnlockable> _listOfCharacters = new List<ItemUnlockable>();
    [HideInInspector]public List<ItemUnlockable> _listOfSkates = new List<ItemUnlockable>();
    [HideInInspector]public List<ItemUnlockable> _listOfHats = new List<ItemUnlockable>();
    [HideInInspector]public List<Trick> _listOfTricks = new List<Trick>();

    /// <summary>
    /// One catalogue entry. _itemPathName is the key DoUnlockCheck looks up in an unlocked list,
    /// _itemName is stored beside it and plays no part in matching, and _itemUnlocked is only
    /// current after DoUnlockCheck.
    /// </summary>
    [System.Serializable]
    public class ItemUnlockable
    {
        public string _itemPathName;
        public bool _itemUnlocked;
        public string _itemName;

        /// <summary>
        /// Entries always start locked; only DoUnlockCheck turns the flag on.
        /// </summary>
        public ItemUnlockable(string itemPathName, string itemName)
        {
            _itemPathName = itemPathName;
            _itemName = itemName;
            _itemUnlocked = false;
        }
    }

    /// <summary>
    /// Trick entry holding two string identifiers passed as animCharacter and animSkate, a loop
    /// flag, and the name used as its key. Its unlock flag follows the same rule as ItemUnlockable.
    /// </summary>
    [System.Serializable]
    public class Trick
    {
        public string _characterTrick;
        public string _skateTrick;
        public bool _trickUnlocked;
        public string _trickName;
        public bool _loops;

        public Trick(string animCharacter, string animSkate, string trickName, bool loop)
        {
            _trickName = trickName;
            _characterTrick = animCharacter;
            _skateTrick = animSkate;
            _trickUnlocked = false;
            _loops = loop;
        }
    }

    //Liste complete de characters
	public void Init () {
        // Each list is replaced rather than appended to, so calling Init twice still leaves
        // exactly 16 characters, 23 skates, 34 hats and 15 tricks, in the order added here.
        _listOfCharacters = new List<ItemUnlockable>();

        _listOfCharacters.Add(new ItemUnlockable("Gilbert", "Gilbert"));
        _listOfCharacters.Add(new ItemUnlockable("Tracy", "Tracy"));
        _listOfCharacters.Add(new ItemUnlockable("Brandy", "Brandy"));
        _listOfCharacters.Add(new ItemUnlockable("Candy", "Candy"));
        _listOfCharacters.Add(new ItemUnlockable("Gigi", "Gigi"));
        _listOfCharacters.Add(new ItemUnlockable("Manetti", "Manetti"));
        _listOfCharacters.Add(new ItemUnlockable("Eddy", "Eddy"));
        _listOfCharacters.Add(new ItemUnlockable("Axel", "Axel"));
        _listOfCharacters.Add(new ItemUnlockable("Monica", "Monica"));
        _listOfCharacters.Add(new ItemUnlockable("Dad", "Dad"));
        _listOfCharacters.Add(new ItemUnlockable("Victor", "Victor"));
        _listOfCharacters.Add(new ItemUnlockable("Peter", "Peter"));
        _listOfCharacters.Add(new ItemUnlockable("Alvina", "Alvina"));
        _listOfCharacters.Add(new ItemUnlockable("Mom", "Mom"));
        _listOfCharacters.Add(new ItemUnlockable("Lola", "Lola"));
        _listOfCharacters.Add(new ItemUnlockable("Angelo", "Angelo"));
		
		//Liste completes des skates
		
		_listOfSkates = new List<ItemUnlockable>();
		
		// The first argument is the key and the second the stored name. Here they differ, so the
		// unlocked list must hold the first form, e.g. "skate_fire", for that skate to count as
		// unlocked.
		_listOfSkates.Add(new ItemUnlockable("silver_surf", "SilverSurf"));		
		_listOfSkates.Add(new ItemUnlockable("hotDog", "HotDog"));		
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_blue", "MiniCruiserBlue"));		
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_red", "MiniCruiserRed"));		
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_yellow", "MiniCruiserYellow"));		
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_orange", "MiniCruiserOrange"));					
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_purple", "MiniCruiserPurple"));		
		_listOfSkates.Add(new ItemUnlockable("miniCruiser_green", "MiniCruiserGreen"));		
		_listOfSkates.Add(new ItemUnlockable("skate_fire", "Inferno"));		
		_listOfSkates.Add(new ItemUnlockable("skate_king", "TheKing"));		
		_listOfSkates.Add(new ItemUnlockable("skate_pink", "BackToPink"));		
		_listOfSkates.Add(new ItemUnlockable("skate_rainbow", "Rainbow"));				
		_listOfSkates.Add(new ItemUnlockable("skate_yellow", "GoldenSkate"));		
		_listOfSkates.Add(new ItemUnlockable("skate_red", "RedSkate"));		
		_listOfSkates.Add(new ItemUnlockable("surfBoard_blue", "BlueSurf"));		
		_listOfSkates.Add(new ItemUnlockable("surfBoard_orange", "OrangeSurf"));		
		_listOfSkates.Add(new ItemUnlockable("woodboard", "Woodboard"));	
		_listOfSkates.Add(new ItemUnlockable("branchSkate", "Treeboard"));						
		_listOfSkates.Add(new ItemUnlockable("skate_turbo_9000", "TurboSkate"));		
		_listOfSkates.Add(new ItemUnlockable("hoverboard", "Hoverboard"));		
		_listOfSkates.Add(new ItemUnlockable("skate_blue", "BlueSkate"));
		_listOfSkates.Add(new ItemUnlockable("skate_painted", "PaintedSkate"));				
		_listOfSkates.Add(new ItemUnlockable("skate", "ClassicSkate"));
		
		//Liste complete de Hats
		
		_listOfHats = new List<ItemUnlockable>(); 
		
		_listOfHats.Add(new ItemUnlockable("Casserole_hat", "PanItUp"));
		_listOfHats.Add(new ItemUnlockable("Construction_hat", "WorkWorkWork"));
		_listOfHats.Add(new ItemUnlockable("Cool_hat", "BeCool"));		
		_listOfHats.Add(new ItemUnlockable("DavyCrocket_hat", "DavyCrockett"));
		_listOfHats.Add(new ItemUnlockable("Drinking_hat", "Thirsty"));
		_listOfHats.Add(new ItemUnlockable("Ethan_hat", "EthanHelmet"));
		_listOfHats.Add(new ItemUnlockable("Feather_hat", "ClassyLady"));		
		_listOfHats.Add(new ItemUnlockable("Fedora1_hat", "BrownFedora"));
		_listOfHats.Add(new ItemUnlockable("Fedora2_hat", "RedFedora"));		
		_listOfHats.Add(new ItemUnlockable("Fez1_hat", "GreenFez"));
		_listOfHats.Add(new ItemUnlockable("Fez2_hat", "PurpleFez"));
		_listOfHats.Add(new ItemUnlockable("Fez3_hat", "RedFez"));	
		_listOfHats.Add(new ItemUnlockable("Girl_hat", "OnTheBeach"));
		_listOfHats.Add(new ItemUnlockable("Girl1_hat", "Milady"));
		_listOfHats.Add(new ItemUnlockable("hautDeForme_hat", "HighRainbow"));
		_listOfHats.Add(new ItemUnlockable("HautDeForme1_hat", "Leprechaun"));				
		_listOfHats.Add(new ItemUnlockable("Helice_hat", "FlyAway"));
		_listOfHats.Add(new ItemUnlockable("Indiana1_hat", "GreenCowboy"));
		_listOfHats.Add(new ItemUnlockable("Indiana2_hat", "PurpleCowboy"));
		_listOfHats.Add(new ItemUnlockable("Lola_hat", "LolaHelmet"));
		_listOfHats.Add(new ItemUnlockable("Magic_hat", "RabbitHole"));
		_listOfHats.Add(new ItemUnlockable("Melon_hat", "Derby"));
		_listOfHats.Add(new ItemUnlockable("Ridiculous_hat", "RidiculousHat"));	
		_listOfHats.Add(new ItemUnlockable("Sheerwood_hat", "SheerwoodHelmet"));
		_listOfHats.Add(new ItemUnlockable("Sombrero_hat", "Sombrero"));
		_listOfHats.Add(new ItemUnlockable("Teacy_hat", "TracyHelmet"));
		_listOfHats.Add(new ItemUnlockable("Viking_hat", "ForThor"));
		_listOfHats.Add(new ItemUnlockable("Wings_hat", "Hermes"));
		_listOfHats.Add(new ItemUnlockable("Alonzo_hat", "AlonzoHelmet"));
		_listOfHats.Add(new ItemUnlockable("Angelo_hat", "AngeloHelmet"));
		_listOfHats.Add(new ItemUnlockable("Bombe_hat", "LookAtMyHorse"));
		_listOfHats.Add(new ItemUnlockable("Bonnet_hat", "Winter"));
		_listOfHats.Add(new ItemUnlockable("Cap_hat", "Cap"));
		// The no-hat choice is an ordinary entry, locked or unlocked by the same rule as any hat;
		// the default unlocked list below contains it.
		_listOfHats.Add(new ItemUnlockable("No_hat", "NoHat"));
		

		// Arguments are character identifier, skate identifier, trick name and loop flag. The four
		// tricks with character identifier "12" differ only in skate identifier, and all four have
		// the loop flag off.
		_listOfTricks = new List<Trick>();
		_listOfTricks.Add(new Trick("12", "2", "PopShoveIt", false));
		_listOfTricks.Add(new Trick("12", "3", "FreakOllie", false));
		_listOfTricks.Add(new Trick("12", "4", "360Flip", false));
		_listOfTricks.Add(new Trick("1", "5", "Superman", true));
		_listOfTricks.Add(new Trick("2", "7", "Bicycle", true));
		_listOfTricks.Add(new Trick("3", "6", "Spin", true));
		_listOfTricks.Add(new Trick("4", "5", "Star", true));
		_listOfTricks.Add(new Trick("5", "6", "360Star", true));
		_listOfTricks.Add(new Trick("6", "6", "Bomb", true));
		_listOfTricks.Add(new Trick("7", "5", "SkatyBird", true));
		_listOfTricks.Add(new Trick("8", "6", "Yoga", true));
		_listOfTricks.Add(new Trick("10", "6", "Chill", true));
		_listOfTricks.Add(new Trick("9", "5", "Angel", true));
		_listOfTricks.Add(new Trick("11", "5", "Torpedo", true));
		_listOfTricks.Add(new Trick("12", "1", "Kickflip", false));
		
        //pour savoir quels articles sont deverrouilles au depart
        _unlockedCharacters = new List<string>() { "Angelo" };
        // Each category starts with one unlocked key. With these defaults DoUnlockCheck leaves 15
        // characters, 22 skates, 33 hats and 14 tricks locked.
        _unlockedSkates = new List<string>() { "skate" };
        _unlockedHats = new List<string>() { "No_hat" };
        // Keyed by trick name, so this matches the last trick in the catalogue.
        _unlockedTricks = new List<string>() { "Kickflip" };
    }
	// Use this for initialization
	void Start () {
        // Checks the lists as they stand when Start runs, so Init has to be called earlier for the
        // catalogue and defaults to be reflected.
        DoUnlockCheck();
	}

    /// <summary>
    /// Sets each flag both ways, so an entry whose key has been removed from its unlocked list is
    /// locked again on the next call. Names in an unlocked list that match no catalogue entry are
    /// ignored, and duplicates there change nothing. Each Contains call scans the whole unlocked
    /// list, once per catalogue entry.
    /// </summary>
    public void DoUnlockCheck()
    {
        //a chaque debut de scene, on verifie les elements deverrouilles

        _lockedCharacters = new List<string>();
        _lockedSkates = new List<string>();
        _lockedHats = new List<string>();
        _lockedTricks = new List<string>();

        //characters
        for (int i = 0; i < _listOfCharacters.Count; i++)
        {
            // Example with the defaults: only the last catalogue character matches and its flag
            // becomes true, while the other 15 keys go to _lockedCharacters.
            if (_unlockedCharacters.Contains(_listOfCharacters[i]._itemPathName))
            {
                _listOfCharacters[i]._itemUnlocked = true;
            }
            else
            {
                //on declare charactere comme etant pas deverrouille
                _lockedCharacters.Add(_listOfCharacters[i]._itemPathName);
                _listOfCharacters[i]._itemUnlocked = false;
            }
        }

        for (int i = 0; i < _listOfSkates.Count; i++)
        {
            if (_unlockedSkates.Contains(_listOfSkates[i]._itemPathName))
            {
                _listOfSkates[i]._itemUnlocked = true;
            }
            else
            {
                _lockedSkates.Add(_listOfSkates[i]._itemPathName);
                _listOfSkates[i]._itemUnlocked = false;
            }
        }

        for (int i = 0; i < _listOfHats.Count; i++)
        {
            if (_unlockedHats.Contains(_listOfHats[i]._itemPathName))
            {
                _listOfHats[i]._itemUnlocked = true;
            }
            else
            {
                _lockedHats.Add(_listOfHats[i]._itemPathName);
                _listOfHats[i]._itemUnlocked = false;
            }
        }

		for (int i = 0; i < _listOfTricks.Count; i++)
		{
			// Tricks use _trickName as their key, since Trick has no path-name field.
			if (_unlockedTricks.Contains(_listOfTricks[i]._trickName))
			{
				_listOfTricks[i]._trickUnlocked = true;
			}
			else
			{
				_lockedTricks.Add(_listOfTricks[i]._trickName);
				_listOfTricks[i]._trickUnlocked = false;
			}
		}
    }


	void Update () {
	
	}
}
