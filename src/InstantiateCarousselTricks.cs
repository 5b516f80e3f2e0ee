using UnityEngine;
using System.Collections;

/// <summary>
/// Builds the tricks carousel: each trick gets a character and a skate model, a label, a padlock
/// and a selector ring, all indexed like _listOfTricks.
/// </summary>
public class InstantiateCarousselTricks : MonoBehaviour 
{
	public 	GameObject[] 				_tricksChar;
	public 	GameObject[] 				_tricksSkates;
	public 	GameObject[] 				_tricksSelector;
	public  GameObject[]				_cadenas;
	
	public 	Material 					_greyMaterial;
	
	private	PersonalisationInformation 	_infoSelected;
	private AllUnlockableElements 		_allElements;
	private Purchaser 					_purchaser;
	
	private GameObject 					_tricksContainer;
	private GameObject 					_tricksContainerSkates;
	private GameObject 					_scrollSize;
	
	public  bool 						_canSelect;
	public 	GameObject 	 				_UILabelPrefab;
	public 	GameObject 	 				_namesUIContainer;
	public 	GameObject 	 				_selectionUIContainer;
	public 	GameObject 	 				_UISpritePrefab;
					
	public 	bool 						_firsTimeUpdate;
	
	private Component[]					_renderers;
	private Component[]					_renderersSkates;
	
	public  GameObject 					_cadenasContainer;
	public 	GameObject 					_cadenasPrefab;
	
	public 	ParticleSystem 				_playerSelected;
	public 	Vector3 					_decalageParticleSystem;
	
	public 	AudioClip 					_sonSelection;
	public 	AudioClip 					_sonSelectionLock;
	public 	AudioSource 				_source;
	
	void Awake()
	{
		// Récupération des containers, et des scripts stockant les données.
		
		_scrollSize 		= GameObject.Find("PanelTricks/ScrollContainer");
		_tricksContainer 	= GameObject.Find("PanelTricks/TricksContainer");
		_tricksContainerSkates 	= GameObject.Find("PanelTricks/TricksContainerSkates");
		_infoSelected 		= GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
		_allElements 		= GameObject.Find("InformationContainer").GetComponent<AllUnlockableElements>();
		_purchaser 			= GameObject.Find("InformationContainer").GetComponent<Purchaser>();
		
		// Initialisation du nombre de chaque item selon le nb total présent dans la scene.
		
		_tricksChar 		= new GameObject[_allElements._listOfTricks.Count];
		_tricksSkates 		= new GameObject[_allElements._listOfTricks.Count];
		_tricksSelector 	= new GameObject[_allElements._listOfTricks.Count];
		_cadenas 			= new GameObject[_allElements._listOfTricks.Count];
	
		for(int i = 0; i < _tricksChar.Length; i++)
		{
			//Instantiate des models : 1 personnage & un skate par trick.														
			GameObject model 	= Resources.Load("Characters/Angelo") as GameObject;
			_tricksChar[i] 		= Instantiate(model, Vector3.zero, _tricksContainer.transform.rotation) as GameObject;
			// Both models are named after the trick. GameObject.Find then returns whichever of the
			// two it finds first, and IndexOf on _tricksChar gives -1 if that is the skate.
			_tricksChar[i].name = _allElements._listOfTricks[i]._trickName;
			
			model 				= Resources.Load("Skates/skate") as GameObject;
			_tricksSkates[i] 	= Instantiate(model, Vector3.zero, _tricksContainerSkates.transform.rotation) as GameObject;
			_tricksSkates[i].name = _allElements._listOfTricks[i]._trickName;
			
			//Activationd es characters visibles à toutes les cameras IZI
			Transform charMesh 			= _tricksChar[i].GetComponentInChildren<Renderer>().transform;
			charMesh.gameObject.layer 		= 5;
			
			
			//Ajout des élements nécessaires au drag des items dans le carroussel.
			_tricksChar[i].AddComponent(typeof(BoxCollider));
			
			_tricksChar[i].AddComponent(typeof(UIDragScrollView));
			_tricksChar[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelTricks").GetComponent<UIScrollView>();
			_tricksChar[i].GetComponent<BoxCollider>().center = new Vector3(0f, 0.06f, 0f);
			_tricksChar[i].GetComponent<BoxCollider>().size = new Vector3(0.125f, 0.1f, 0.02f);
			
			_tricksSkates[i].AddComponent(typeof(UIDragScrollView));
			_tricksSkates[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelTricks").GetComponent<UIScrollView>();
			
			//Ajout des noms des items en dessus de chaque item du carousel.
			GameObject _UILabel = Instantiate(_UILabelPrefab, Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;
			_UILabel.transform.parent = _namesUIContainer.transform;
			_UILabel.transform.localScale = new Vector3(1f, 1, 1f);
			_UILabel.transform.localEulerAngles = new Vector3(0, 180, 0);
			_UILabel.GetComponent<UILabel>().text = Lang.Get( _allElements._listOfTricks[i]._trickName );
			
			
			//Instantiate des cadenas pour les items non-debloqués.
			_cadenas[i] 			= Instantiate(_cadenasPrefab, Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;
			_cadenas[i].transform.parent = _cadenasContainer.transform;
			_cadenas[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			if(_allElements._listOfTricks[i]._trickUnlocked == false)
			{
				//Si l'item n'est pas encore débloqué : mise en place d'un matiériel gris opaque pour le skate et le nom de l'item en "???"
				//Activation du cadenas et de la possibilité de le clicker.
				// CAdenas = 1 opaque
				//Gris.
				_cadenas[i].GetComponent<UISprite>().alpha = 1;
				_cadenas[i].GetComponent<BoxCollider>().enabled = true;
				_UILabel.GetComponent<UILabel>().text = "???";
				
				_renderers = _tricksChar[i].GetComponentsInChildren<Renderer>();

				foreach(Renderer rend in _renderers)
				{
					rend.material = _greyMaterial;
				}
				
				_renderersSkates = _tricksSkates[i].GetComponentsInChildren<Renderer>();
				foreach(Renderer rend in _renderersSkates)
				{
					rend.material = _greyMaterial;
				}
			}
			
			_tricksChar[i].GetComponentInChildren<Animator>().Play("skate");
			
			//Mise en place des items dans le container et de leur taille.
			_tricksChar[i].transform.parent = _tricksContainer.transform;
			// Subtracts 4200 from each axis rather than scaling, so the prefab scale must exceed
			// 4200 to stay positive.
			_tricksChar[i].transform.localScale = new Vector3(_tricksChar[i].transform.localScale.x - 4200f, _tricksChar[i].transform.localScale.y - 4200f, _tricksChar[i].transform.localScale.z - 4200f);
			// Overrides the collider size set earlier, now that the model is parented and
			// rescaled.
			_tricksChar[i].GetComponent<BoxCollider>().size = new Vector3(0.2f, 1f, 0.02f);
			
			//Modification de la taille du carousel horizontal en fonction du nb d'items présent.
			_scrollSize.GetComponent<UISprite>().width += 450;
			
			_tricksChar[i].GetComponentInChildren<Animator>().transform.localEulerAngles = new Vector3(0f, -70f, 0f);
			
			
			_tricksSkates[i].transform.parent = _tricksContainerSkates.transform;
			_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
			_tricksSkates[i].transform.localScale = new Vector3(105, 105, 105);	
			_tricksSkates[i].GetComponentInChildren<Transform>().transform.localEulerAngles = new Vector3(0f, -70f, 0f);
			
			_tricksSkates[i].GetComponentInChildren<Animator>().transform.eulerAngles = new Vector3(0f, -70f, 0f);

		}

		
		//Instantiate des ronds noirs (selector) derrières les items les plus proches de la "camera" RTT
		for(int i = 0; i < _tricksSelector.Length; i++)
		{
			_tricksSelector[i] 			= Instantiate(_UISpritePrefab, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject;
			_tricksSelector[i].transform.parent = _selectionUIContainer.transform;
			_tricksSelector[i].transform.localScale = new Vector3(1f, 1, 1f);
		}
		
		//Mise en avant de l'item actif au lancement du menu : 
		
		for(int i = 0; i < _infoSelected._listOfTricksSelected.Count; i++)
		{
			int _id = System.Array.IndexOf(_tricksChar, GameObject.Find(_infoSelected._listOfTricksSelected[i]._trickName));
			_tricksSelector[_id].GetComponent<UISprite>().alpha = 1;
		}
		
		//Adaptation du scoll du carousel.
		
		_scrollSize.transform.localPosition = new Vector3((_scrollSize.GetComponent<UISprite>().width - 100) / 2,
                                                          _scrollSize.transform.localPosition.y,
                                                          _scrollSize.transform.localPosition.z);
		_scrollSize.GetComponent<UISprite>().height = 500;
	}
	
	void Start () 
	{
	}
	
	void Update()
	{
		// Au premier update : apres l'initialisation de tous les items, on décale les containers crées (qui sont à l'origine du repere)
		// a gauche de l'écran pour qu'on puisse les voir.
		
		if(_firsTimeUpdate == false)
		{
			_firsTimeUpdate = true;
			
			_selectionUIContainer.transform.localPosition 	= new Vector3(715, 1, 150);
			_cadenasContainer.transform.localPosition 		= new Vector3(715, 1, -400);
			_tricksContainer.transform.localPosition 		= new Vector3(715, -123, 0);
			_namesUIContainer.transform.localPosition 		= new Vector3(715, 190, -4);
			_tricksContainerSkates.transform.localPosition 	= new Vector3(715, -138, 0);
			
			// Restarts the idle "skate" animation on every model once the layout is in place.
			for(int i = 0; i < _tricksChar.Length; i++)
			{
				_tricksChar[i].GetComponentInChildren<Animator>().CrossFade("skate", 0.25f);
				_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
			}
		}
		
		// Lors du premier clic, et du relachement du clic sur mobile/desktop
		
		if (Input.GetMouseButtonDown(0))
		{
			// StopCoroutine called with a new enumerator instance does not stop the running one,
			// so overlapping windows can run side by side and an earlier one can clear _canSelect
			// early.
			StopCoroutine(SlideOrSelect());
			StartCoroutine(SlideOrSelect());
		}
		
		if(Input.GetMouseButtonUp(0) && _canSelect == true)
		{
			RaycastHit hit;
			Ray ray 		= Camera.main.ScreenPointToRay(Input.mousePosition);
                      
			// A l'aide d'un raycast, on évite les double-clics après un léger drag, et on  améliore la détection pour le skate, le cadenas etc...
			
			if (Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.name != "Sprite(Clone)" &&  hit.collider.name != "ScrollContainer" && hit.collider.name != "Hats" &&  hit.collider.name != "Skates" &&  hit.collider.name != "Tricks" &&  hit.collider.name != "Character" &&  hit.collider.name != "Home" &&  hit.collider.name != "Label_Names(Clone)" && hit.collider.tag == "Chars")
			{	
				Debug.Log(hit.collider.name);
				ChooseCharacter(hit.collider.name);                          
			}
			if(hit.collider != null && hit.collider.name == "Cadenas(Clone)")
			{
				GetComponent<CustomTracking>().PopUpAchat("Trick locked");
				_purchaser.BuyTheCompleteGame();
				_source.PlayOneShot(_sonSelectionLock);
			}
		}
	}
	
	IEnumerator SlideOrSelect()
	{
		_canSelect = true;
		yield return new WaitForSeconds(.15f);
		_canSelect = false;
	}
	
	/// <summary>
	/// Plays prejump and then the trick on item k. After 0.5 s, every character not in "skate" is
	/// sent to land; after another 0.5 s, everything returns to skate.
	/// </summary>
	IEnumerator EndAnim(int k)
	{
		//On joue l'animator associé au personnage et on force l'anim "skate" à toutes les autres.
		_tricksChar[k].GetComponentInChildren<Animator>().Play("prejump");
		_tricksSkates[k].GetComponentInChildren<Animator>().Play("skate");
		
		yield return new WaitForSeconds(.25f);
		
		// State names are built as "trick" plus the list value, so each animator needs a state
		// with that exact name.
		_tricksChar[k].GetComponentInChildren<Animator>().Play("trick" + _allElements._listOfTricks[k]._characterTrick);
		_tricksSkates[k].GetComponentInChildren<Animator>().Play("trick" + _allElements._listOfTricks[k]._skateTrick);
		
		
		yield return new WaitForSeconds(.5f);
		
		for(int i = 0; i< _tricksChar.Length; i++)
		{
			if(_tricksChar[i].GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("skate") == false)
			{
				_tricksChar[i].GetComponentInChildren<Animator>().CrossFade("land", 0.1f);
				_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
			}
		}
		yield return new WaitForSeconds(.5f);
		
		for(int i = 0; i< _tricksChar.Length; i++)
		{
			_tricksChar[i].GetComponentInChildren<Animator>().CrossFade("skate", 0.25f);
			_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
		}
	}
	
	/// <summary>
	/// Toggles a trick in the selected list. Adding needs the trick to be unlocked and not yet
	/// highlighted; removing is refused when it would leave the list empty.
	/// </summary>
	public void ChooseCharacter(string _colName)
	{
		if(this.gameObject.activeSelf == true)
		{
			_source.PlayOneShot(_sonSelection);
			// A l'aide de l'id donnée dans le tableau _listOfTricks de AllUnnlockableElements (avec l'id du nom, par exemple de GameObject.Find("tricks")
			// on comunique au script PersonalisationInformation dans l'InformationContainer qui est le personnage que l'on selectionne.
			int _id = System.Array.IndexOf(_tricksChar, GameObject.Find(_colName));
			
			// The selector alpha serves as the selected flag, so it has to stay in step with
			// _listOfTricksSelected.
			if(_allElements._listOfTricks[_id]._trickUnlocked == true && _tricksSelector[_id].GetComponent<UISprite>().alpha == 0)
			{
				//On parcourt la liste des items deja existants, si l'item "select" existe, il est supprime de la liste.
				for(int i = 0; i < _infoSelected._listOfTricksSelected.Count; i++)
				{
					// RemoveAt inside a forward loop skips the element after a removal, so two
					// adjacent duplicates would leave one behind.
					if(_infoSelected._listOfTricksSelected[i]._trickName == _colName)
					{
						_infoSelected._listOfTricksSelected.RemoveAt(i);
					}
				}
				
				// On ajoute dans la liste de tricks selectionnes une copie de l'élement de la liste global des items.
				Debug.Log("AddingToList");
				// This adds the shared element from the global list, not a copy.
				_infoSelected._listOfTricksSelected.Add(_allElements._listOfTricks[_id]);
				Debug.Log("ADDED" + _infoSelected._listOfTricksSelected.Count);
				
				ParticleSystem _particule ;
				_particule = Instantiate(_playerSelected, _tricksChar[_id].transform.position  + _decalageParticleSystem, _tricksChar[_id].transform.rotation) as ParticleSystem;
				
				
				//Celui-ci permet de donner des instructions graphiques pour indiquer que l'item a bien ete selectionne, mais seulement si il n'est pas deja selectionne.
				
				for(int i = 0; i < _tricksChar.Length; i++)
				{
					_tricksChar[i].GetComponentInChildren<Animator>().Play("skate");
					_tricksSkates[i].GetComponentInChildren<Animator>().Play("skate");
				}
				
				_tricksSelector[_id].GetComponent<UISprite>().alpha = 1;
				
				// StopCoroutine called with a new enumerator does not stop a running EndAnim, so
				// an earlier animation sequence can overlap this one.
				StopCoroutine(EndAnim(0));
				StartCoroutine(EndAnim(_id));
				SaveManager.singleton.SaveGame();
				
			}
			else if (_allElements._listOfTricks[_id]._trickUnlocked == true && _tricksSelector[_id].GetComponent<UISprite>().alpha == 1 && _infoSelected._listOfTricksSelected.Count > 1)
			{
				Debug.Log("REMOVE");
				//On parcourt la liste des items deja existants, si l'item "select" existe, il est supprime de la liste.
				for(int i = 0; i < _infoSelected._listOfTricksSelected.Count; i++)
				{
					if(_infoSelected._listOfTricksSelected[i]._trickName == _colName)
					{
						_infoSelected._listOfTricksSelected.RemoveAt(i);
					}
				}
				_tricksSelector[_id].GetComponent<UISprite>().alpha = 0;
				
				Debug.Log("REMOVED" + _infoSelected._listOfTricksSelected.Count);
				SaveManager.singleton.SaveGame();
			}

		}
	}
}
