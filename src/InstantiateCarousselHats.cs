/*
 * Runs the same tap-to-select carousel for the hat list. Awake instantiates each hat with a name
 * label, a _cadenas object and a selector sprite at the same index. Update turns a short tap into
 * a call to ChooseCharacter with the hit collider's name, and that method stores the name in
 * _hatSelectedPath and saves. Unlike the character screen, every hat widens the scroll sprite,
 * scale is raised by 3000 instead of matched to presets, the tap window is 0.15 s, and no
 * animation is maintained.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class InstantiateCarousselHats : MonoBehaviour {

	/// <summary>
	/// Replaced in Awake; index i matches _listOfHats[i], _hatsSelector[i] and _cadenas[i].
	/// </summary>
	public GameObject [] _hats;
	public GameObject [] _hatsSelector;
	public GameObject [] _cadenas;

    public Material _greyMaterial;

	PersonalisationInformation _infoSelected;
	AllUnlockableElements _allElements;
	Purchaser _purchaser;
	
	GameObject _hatsContainer;
	GameObject _scrollSize;
	public bool _canSelect = false;

	//UI labels
	public GameObject _UILabelPrefab, _namesUIContainer;
	public GameObject _selectionUIContainer, _UISpritePrefab;

	public bool _firsTimeUpdate = false;	//pour decalage de position
	
	Component[] _renderers;

	//cadenas
	public GameObject _cadenasContainer;
	public GameObject _cadenasPrefab;

	public ParticleSystem _playerSelected;
	public Vector3 _decalageParticleSystem;
	
	public AudioClip _sonSelection, _sonSelectionLock;
	public AudioSource _source;

	void Awake () {
	
	_scrollSize = GameObject.Find("PanelHats/ScrollContainer");
	_hatsContainer = GameObject.Find("PanelHats/HatsContainer");
	_infoSelected = GameObject.Find ("InformationContainer").GetComponent<PersonalisationInformation>();
	_allElements = GameObject.Find ("InformationContainer").GetComponent<AllUnlockableElements>();
	_purchaser = GameObject.Find ("InformationContainer").GetComponent<Purchaser>();
	
	_hats = new GameObject[_allElements._listOfHats.Count];
	_hatsSelector = new GameObject[_allElements._listOfHats.Count];
	_cadenas = new GameObject[_allElements._listOfHats.Count];

		for (int i=0; i < _hats.Length; i ++) {
				
			GameObject _prefab = Resources.Load("Hats/"+_allElements._listOfHats[i]._itemPathName) as GameObject;
			_hats[i] = Instantiate(_prefab,Vector3.zero,_hatsContainer.transform.rotation) as GameObject; 
			_hats[i].name = _allElements._listOfHats[i]._itemPathName;

			// The first child gets InfiniteRotation, while the root keeps the collider added
			// below.
			_hats[i].transform.GetChild(0).gameObject.AddComponent<InfiniteRotation>();

			// If no child has a Renderer, GetComponentInChildren returns null and the resulting
			// exception is swallowed, leaving the layer unchanged.
			try {
				Transform _mesh = _hats[i].GetComponentInChildren<Renderer>().transform;
	            _mesh.gameObject.layer = 5;
			} catch {}
			
			_hats[i].AddComponent<BoxCollider>();

			_hats[i].AddComponent<UIDragScrollView>();
			_hats[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelHats").GetComponent<UIScrollView>();

			_hats[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.065f,0);
			_hats[i].GetComponent<BoxCollider>().size = new Vector3(0.16f,0.19f,0.02f);
			
			//name
			GameObject _go = Instantiate(_UILabelPrefab,Vector3.zero,Quaternion.Euler(0f,180f,0f)) as GameObject;
			_go.transform.parent = _namesUIContainer.transform;
            _go.transform.localScale = new Vector3(1f,1f,1f);
			_go.transform.localEulerAngles = new Vector3(0f,180f,0f);
			_go.GetComponent<UILabel>().text = Lang.Get(_allElements._listOfHats[i]._itemName);

			//cadenas
			_cadenas[i] = Instantiate(_cadenasPrefab,Vector3.zero,Quaternion.Euler(0f,180f,0f)) as GameObject;
			_cadenas[i].transform.parent = _cadenasContainer.transform;
			_cadenas[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

			// A locked hat shows its _cadenas sprite with its collider on, shows "???" instead of
			// its name and gets _greyMaterial on every renderer.
			if (!_allElements._listOfHats[i]._itemUnlocked) {
				//mettre le cadenas
				_cadenas[i].GetComponent<UISprite>().alpha = 1f;
				_cadenas[i].GetComponent<BoxCollider>().enabled = true;
				
				//mettre le nom ???
				_go.GetComponent<UILabel>().text = "???";

				_renderers = _hats[i].GetComponentsInChildren<Renderer>();
                foreach (Renderer item in _renderers)
                {
                    item.material = _greyMaterial;
                }
			}

			//position de base dans la scene
			_hats[i].transform.parent = _hatsContainer.transform;
			// Adds 3000 to each local scale axis; e.g. a local scale of 1 becomes 3001.
			_hats[i].transform.localScale = new Vector3(_hats[i].transform.localScale.x + 3000f, _hats[i].transform.localScale.y + 3000f, _hats[i].transform.localScale.z + 3000f);

			// Each hat adds 450 to the scroll width unconditionally, so n hats add 450·n.
			_scrollSize.GetComponent<UISprite>().width += 450;
		}	


		//selection sprites
		for (int i=0; i < _hatsSelector.Length; i ++) {
			
			//creer
			_hatsSelector[i] = Instantiate(_UISpritePrefab,Vector3.zero,Quaternion.Euler(0f,0f,0f)) as GameObject;
			_hatsSelector[i].transform.parent = _selectionUIContainer.transform;
            _hatsSelector[i].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		//activer le bon
		int _index = System.Array.IndexOf(_hats,GameObject.Find(_infoSelected._hatSelectedPath));
		_hatsSelector[_index].GetComponent<UISprite>().alpha = 1f;

		// Same placement rule as the character screen: x = (width − 100) / 2 in integer math.
		_scrollSize.transform.localPosition = new Vector3( ((_scrollSize.GetComponent<UISprite>().width - 100) / 2) , _scrollSize.transform.localPosition.y ,_scrollSize.transform.localPosition.z);
		_scrollSize.GetComponent<UISprite>().height = 500;
	}

	void Update () {

		if (!_firsTimeUpdate) {
			_firsTimeUpdate = true;

			// Container offsets are applied once, on the first frame.
			_selectionUIContainer.transform.localPosition = new Vector3(119f, 1f, 150f);
			_cadenasContainer.transform.localPosition = new Vector3(119f, -27f, -409f);
			_hatsContainer.transform.localPosition = new Vector3(119f, -150f, 0f);
			_namesUIContainer.transform.localPosition = new Vector3(119f, 190f, -4f);
		}

		if (Input.GetMouseButtonDown(0)) {
			StopAllCoroutines();
			StartCoroutine(SlideOrSelect());
		}

		// Only releases within 0.15 s of the press select; longer presses are left to scrolling.
		if (Input.GetMouseButtonUp (0) && _canSelect) {

			RaycastHit _hit;
			Ray _ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(_ray,out _hit) && _hit.collider != null){
				
				//éviter de "selectionner cadenas"
				if(_hit.collider.name != "Sprite(Clone)" && _hit.collider.name != "ScrollContainer" && _hit.collider.name != "Hats"
				   && _hit.collider.name != "Skates" && _hit.collider.name != "Tricks" && _hit.collider.name != "Character" && _hit.collider.name != "Home"
				   && _hit.collider.name != "Label_Names(Clone)"
				   && _hit.collider.tag == "Hats"){

					// Only colliders tagged Hats and not named as one of the listed UI objects
					// reach the selection.
					Debug.Log(_hit.collider.name);
					ChooseCharacter(_hit.collider.name);
				}
				
			}
			
			// A tap on a locked hat's _cadenas object shows the pop-up, starts the complete game
			// purchase and plays the lock sound.
			if (_hit.collider != null && _hit.collider.name == "Cadenas(Clone)") {
				//Conso Feedback
				GetComponent<CustomTracking>().PopUpAchat("Hat locked");
				_purchaser.BuyTheCompleteGame();
				_source.PlayOneShot(_sonSelectionLock);
			}
		}
	}

	/// <summary>
	/// Keeps _canSelect true for 0.15 s, restarted by every press in Update.
	/// </summary>
	IEnumerator SlideOrSelect () {
		_canSelect = true;
		yield return new WaitForSeconds(0.15f);
		_canSelect = false;
	}

	public void ChooseCharacter (string _colName) {
        if (gameObject.activeSelf)
        {
            // The selection sound plays before the unlock check, so it also plays for a locked
            // hat.
            _source.PlayOneShot(_sonSelection);
            int _hatIndex = System.Array.IndexOf(_hats, GameObject.Find(_colName));

            // Only an unlocked hat changes _hatSelectedPath; then all selectors are hidden, the
            // chosen one shown and particles spawned at the hat plus _decalageParticleSystem.
            if (_allElements._listOfHats[_hatIndex]._itemUnlocked)
            {
                //playerprefs
                _infoSelected._hatSelectedPath = _colName;
                SaveManager.singleton.SaveGame();

                //désactiver
                for (var j = 0; j < _hats.Length; j++)
                {
                    _hatsSelector[j].GetComponent<UISprite>().alpha = 0f;
                }
                //activer
                _hatsSelector[_hatIndex].GetComponent<UISprite>().alpha = 1f;
                ParticleSystem _instantiatedPS = Instantiate(_playerSelected, _hats[_hatIndex].transform.position + _decalageParticleSystem, _hats[_hatIndex].transform.rotation) as ParticleSystem;
                SaveManager.singleton.SaveGame();
            }

        }
		
	}
}
