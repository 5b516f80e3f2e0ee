/*
 * Builds a scrollable character selection carousel from the character list in
 * AllUnlockableElements and handles taps on it. Awake loads one prefab per entry and gives it a
 * name label, a _cadenas object and a selector sprite at the same index. Locked entries are greyed
 * out and their names hidden. Awake also widens the scroll sprite for each character whose scale
 * matches a preset. Update uses the SlideOrSelect coroutine to tell a short tap from a drag,
 * raycasts on release and passes the hit collider's name to ChooseCharacter, which stores it in
 * PersonalisationInformation and saves. Every lookup relies on the arrays staying index-aligned
 * with _listOfCharacters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class InstantiateCarousselChars : MonoBehaviour {

	/// <summary>
	/// Replaced in Awake, so values set in the inspector are discarded; index i here matches
	/// _listOfCharacters[i], _charsSelector[i] and _cadenas[i].
	/// </summary>
	public GameObject [] _chars;
	public GameObject [] _charsSelector;
	public GameObject [] _cadenas;

    public Material _greyMaterial;

	PersonalisationInformation _infoSelected;
	AllUnlockableElements _allElements;
	Purchaser _purchaser;
	
	GameObject _charactersContainer;
	GameObject _scrollSize;
	/// <summary>
	/// True only during the short window SlideOrSelect opens after a press; a release inside that
	/// window counts as a tap.
	/// </summary>
	public bool _canSelect = false;

	public GameObject _UILabelPrefab, _namesUIContainer;
	public GameObject _selectionUIContainer, _UISpritePrefab;
	/// <summary>
	/// Set on the first Update so the container positions there are applied a single time.
	/// </summary>
	public bool _firsTimeUpdate = false;	

	Component[] _renderers;

	public GameObject _cadenasContainer;
	public GameObject _cadenasPrefab;

	public ParticleSystem _playerSelected;
	public Vector3 _decalageParticleSystem;

	public AudioClip _sonSelection, _sonSelectionLock;
	public AudioSource _source;


	void Awake () {

	_scrollSize = GameObject.Find("PanelChars/ScrollContainer");
	_charactersContainer = GameObject.Find("PanelChars/CharactersContainer");
	_infoSelected = GameObject.Find ("InformationContainer").GetComponent<PersonalisationInformation>();
	_allElements = GameObject.Find ("InformationContainer").GetComponent<AllUnlockableElements>();
	_purchaser = GameObject.Find ("InformationContainer").GetComponent<Purchaser>();

	_chars = new GameObject[_allElements._listOfCharacters.Count];
	_charsSelector = new GameObject[_allElements._listOfCharacters.Count];
	_cadenas = new GameObject[_allElements._listOfCharacters.Count];

		for (int i=0; i < _chars.Length; i ++) {
				
			// The instance is renamed to the item path name so that GameObject.Find on a collider
			// name or on _playerSelectedPath returns it.
			GameObject _prefab = Resources.Load("Characters/"+_allElements._listOfCharacters[i]._itemPathName) as GameObject;
			_chars[i] = Instantiate(_prefab,Vector3.zero,_charactersContainer.transform.rotation) as GameObject; 
			_chars[i].name = _allElements._listOfCharacters[i]._itemPathName;
			
			Transform _mesh = _chars[i].GetComponentInChildren<Renderer>().transform;
            _mesh.gameObject.layer = 5;
			
			// The collider sits on the root, whose name is the item path name, so the raycast hit
			// name in Update is exactly what ChooseCharacter looks up; UIDragScrollView lets a
			// drag that starts on a character move the PanelChars scroll view.
			_chars[i].AddComponent<BoxCollider>();

			_chars[i].AddComponent<UIDragScrollView>();
			_chars[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelChars").GetComponent<UIScrollView>();

			_chars[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.06f,0);
			_chars[i].GetComponent<BoxCollider>().size = new Vector3(0.125f,0.1f,0.02f);
				
			//name
			GameObject _go = Instantiate(_UILabelPrefab,Vector3.zero,Quaternion.Euler(0f,180f,0f)) as GameObject;
			_go.transform.parent = _namesUIContainer.transform;
            _go.transform.localScale = new Vector3(1f,1f,1f);
			_go.transform.localEulerAngles = new Vector3(0f,180f,0f);
			_go.GetComponent<UILabel>().text = Lang.Get(_allElements._listOfCharacters[i]._itemName);

			//cadenas
			_cadenas[i] = Instantiate(_cadenasPrefab,Vector3.zero,Quaternion.Euler(0f,180f,0f)) as GameObject;
			_cadenas[i].transform.parent = _cadenasContainer.transform;
			_cadenas[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			// A locked entry shows its _cadenas sprite with its collider on, so a tap reaches the
			// Cadenas(Clone) branch in Update; its UIButton is disabled, its name becomes "???"
			// and every renderer gets _greyMaterial.
			if (!_allElements._listOfCharacters[i]._itemUnlocked) {
				//mettre le cadenas
				_cadenas[i].GetComponent<UIButton>().enabled = false;
				_cadenas[i].GetComponent<UISprite>().alpha = 1f;
				_cadenas[i].GetComponent<BoxCollider>().enabled = true;

				//mettre le nom ???
				_go.GetComponent<UILabel>().text = "???";

				_renderers = _chars[i].GetComponentsInChildren<Renderer>();
                foreach (Renderer item in _renderers)
                {
                    item.material = _greyMaterial;
                }
				
			}
			
			_chars[i].GetComponentInChildren<Animator>().Play("angelo_idle");
			

			//position de base dans la scene
			_chars[i].transform.parent = _charactersContainer.transform;
			// Subtracts 3600 from each local scale axis once the object sits under the container,
			// and the result picks a collider preset below; e.g. a local scale of 5760 ends at
			// 2160 and gets the second preset, while a value matching none of the five keeps the
			// default collider and adds no scroll width.
			_chars[i].transform.localScale = new Vector3(_chars[i].transform.localScale.x - 3600f, _chars[i].transform.localScale.y - 3600f, _chars[i].transform.localScale.z - 3600f);

			// Each preset fits the collider to the model at that scale and adds 450 to the scroll
			// sprite width, one slot per matched character.
			if (_chars[i].transform.localScale.x == 3060f) {
				_chars[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.092f, 0);
				_chars[i].GetComponent<BoxCollider>().size = new Vector3(0.125f,0.2f,0.02f);
				_scrollSize.GetComponent<UISprite>().width += 450;
			}

			if (_chars[i].transform.localScale.x == 2160f) {
				_chars[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.13f, 0);
				_chars[i].GetComponent<BoxCollider>().size = new Vector3(0.18f,0.29f,0.02f);
				_scrollSize.GetComponent<UISprite>().width += 450;
			}

			if (_chars[i].transform.localScale.x == 1080f) {
				_chars[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.27f, 0);
				_chars[i].GetComponent<BoxCollider>().size = new Vector3(0.35f,0.57f,0.02f);
				_scrollSize.GetComponent<UISprite>().width += 450;
			}

			if (_chars[i].transform.localScale.x == 2880f) {
				_chars[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.099f, 0);
				_chars[i].GetComponent<BoxCollider>().size = new Vector3(0.14f,0.22f,0.02f);
				_scrollSize.GetComponent<UISprite>().width += 450;
			}

			if (_chars[i].transform.localScale.x == 1800f) {
				_chars[i].GetComponent<BoxCollider>().center = new Vector3(0, 0.16f, 0);
				_chars[i].GetComponent<BoxCollider>().size = new Vector3(0.2f,0.34f,0.02f);
				_scrollSize.GetComponent<UISprite>().width += 450;
			}
		}	

		//selection sprites
		for (int i=0; i < _charsSelector.Length; i ++) {

			//creer
			_charsSelector[i] = Instantiate(_UISpritePrefab,Vector3.zero,Quaternion.Euler(0f,0f,0f)) as GameObject;
			_charsSelector[i].transform.parent = _selectionUIContainer.transform;
            _charsSelector[i].transform.localScale = new Vector3(1f,1f,1f);
		}
		
		//activer le bon
		int _index = System.Array.IndexOf(_chars,GameObject.Find(_infoSelected._playerSelectedPath));
		_charsSelector[_index].GetComponent<UISprite>().alpha = 1f;

		// Shifts the scroll sprite right by half of its width minus 100, in integer math; e.g. a
		// width of 2350 gives x = 1125.
		_scrollSize.transform.localPosition = new Vector3( ((_scrollSize.GetComponent<UISprite>().width - 100) / 2) , _scrollSize.transform.localPosition.y ,_scrollSize.transform.localPosition.z);
		_scrollSize.GetComponent<UISprite>().height = 500;

	}

	void Update () {

		if (!_firsTimeUpdate) {
			_firsTimeUpdate = true;

			// Containers are placed once, on the first frame after Awake has filled them.
			_selectionUIContainer.transform.localPosition = new Vector3(715f, 1f, 150f);
			_cadenasContainer.transform.localPosition = new Vector3(715f, 1f, -400f);
			_charactersContainer.transform.localPosition = new Vector3(715f, -224f, 0f);
			_namesUIContainer.transform.localPosition = new Vector3(715f, 190f, -4f);
		}

		// Each press restarts the tap window and drops any earlier one.
		if (Input.GetMouseButtonDown(0)) {
			StopAllCoroutines();
			StartCoroutine(SlideOrSelect());
		}

		// Only a release within 0.1 s of its press gets here, so a press held long enough to drag
		// the carousel does not select.
		if (Input.GetMouseButtonUp (0) && _canSelect) {

			RaycastHit _hit;
			Ray _ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast(_ray,out _hit) && _hit.collider != null){
				
				//éviter de "selectionner cadenas" où objets de boutons
				if(_hit.collider.name != "Sprite(Clone)" && _hit.collider.name != "ScrollContainer" && _hit.collider.name != "Hats"
				   && _hit.collider.name != "Skates" && _hit.collider.name != "Tricks" && _hit.collider.name != "Character" && _hit.collider.name != "Home"
				   && _hit.collider.name != "Label_Names(Clone)"
				   && _hit.collider.tag == "Chars"){
					// Only colliders tagged Chars whose name is none of the listed UI and menu
					// objects reach the selection.
					Debug.Log(_hit.collider.name);
					ChooseCharacter(_hit.collider.name);
				}

				
			}
			
			// A tap on a locked entry's _cadenas object shows the lock pop-up, starts the complete
			// game purchase through Purchaser and plays the lock sound.
			if (_hit.collider != null && _hit.collider.name == "Cadenas(Clone)") {
				GetComponent<CustomTracking>().PopUpAchat("Character locked");
				_purchaser.BuyTheCompleteGame();
				_source.PlayOneShot(_sonSelectionLock);
			}
		}
		
		// Every frame, any character in neither idle nor win is put back in idle.
		for (int i =0; i < _chars.Length; i ++) {
			if(!_chars[i].GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("angelo_idle")) {
				if (!_chars[i].GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("angelo_win")) {
					_chars[i].GetComponentInChildren<Animator>().Play("angelo_idle");
				}
			}	
			
			// localEulerAngles.y is reported from 0 to 360, so any non-zero yaw on the animated
			// child is reset to 0.
			if (_chars[i].GetComponentInChildren<Animator>().transform.localEulerAngles.y > 0) {
				_chars[i].GetComponentInChildren<Animator>().transform.localEulerAngles = new Vector3 (
					_chars[i].GetComponentInChildren<Animator>().transform.localEulerAngles.x, 0,
					_chars[i].GetComponentInChildren<Animator>().transform.localEulerAngles.z );
			}
			
		}
	}

	/// <summary>
	/// Keeps _canSelect true for 0.1 s after a press; Update stops and restarts it on every press.
	/// </summary>
	IEnumerator SlideOrSelect () {
		_canSelect = true;
		yield return new WaitForSeconds(0.1f);
		_canSelect = false;
	}

	/// <summary>
	/// Does nothing while this object is inactive, and changes the selection only for an unlocked
	/// entry, found by looking up the collider name in _chars.
	/// </summary>
	public void ChooseCharacter (string _colName) {

        if (gameObject.activeSelf)
        {
            int _charIndex = System.Array.IndexOf(_chars, GameObject.Find(_colName));

            if (_allElements._listOfCharacters[_charIndex]._itemUnlocked)
            {
                //playerprefs
                _infoSelected._playerSelectedPath = _colName;

                _source.PlayOneShot(_sonSelection);

                // Hides every selector and returns the other characters to idle unless they are
                // playing win, so at most one selector stays visible.
                for (var j = 0; j < _chars.Length; j++)
                {
                //désactiver le carré sous tout le monde
                _charsSelector[j].GetComponent<UISprite>().alpha = 0f;

                if (_chars[j] != _chars[_charIndex])
                {
                    if (!_chars[j].GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("angelo_win"))
                    {
                        _chars[j].GetComponentInChildren<Animator>().Play("angelo_idle");
                    }
                }
            }

                //activer le carré sous le perso
                _charsSelector[_charIndex].GetComponent<UISprite>().alpha = 1f;

                //animation
                if (!_chars[_charIndex].GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("angelo_win"))
                {
                    // Win is started only if not already playing, so repeated taps do not restart
                    // it.
                    _chars[_charIndex].GetComponentInChildren<Animator>().Play("angelo_win");
                }

                //particle system
                ParticleSystem _instantiatedPS = Instantiate(_playerSelected, _chars[_charIndex].transform.position + _decalageParticleSystem, _chars[_charIndex].transform.rotation) as ParticleSystem;

                // Saving happens only after an unlocked character is chosen.
                SaveManager.singleton.SaveGame();
            }

        }

	}
}
