using UnityEngine;
using System.Collections;

/// <summary>
/// Builds the skate carousel from AllUnlockableElements._listOfSkates: one model, name label,
/// padlock and selector ring per entry, all sharing the same index i.
/// </summary>
public class InstantiateCarousselSkates : MonoBehaviour 
{
	public 	GameObject[] 			_skates;
	public 	GameObject[] 			_skatesSelector;
	public 	GameObject[] 			_cadenas;

	public 	Material 				_greyMaterial;

	private PersonalisationInformation  _infoSelected;
	private AllUnlockableElements 		_allElements;
	private Purchaser 					_purchaser;

	private GameObject 					_skatesContainer;
	private GameObject 					_scrollSize;

	public 	bool 						_canSelect;
	public 	GameObject 	 				_UILabelPrefab;
	public 	GameObject 	 				_namesUIContainer;
	public 	GameObject 	 				_selectionUIContainer;
	public 	GameObject 	 				_UISpritePrefab;

	public 	bool 						_firsTimeUpdate;

	private Component[]					_renderers;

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
		
		_scrollSize 		= GameObject.Find("PanelSkates/ScrollContainer");
		_skatesContainer 	= GameObject.Find("PanelSkates/SkatesContainer");
		_infoSelected 		= GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>();
		_allElements 		= GameObject.Find("InformationContainer").GetComponent<AllUnlockableElements>();
		_purchaser 			= GameObject.Find("InformationContainer").GetComponent<Purchaser>();
		
		// Initialisation du nombre de chaque item selon le nb total présent dans la scene.
		
		_skates 			= new GameObject[_allElements._listOfSkates.Count];
		_skatesSelector 	= new GameObject[_allElements._listOfSkates.Count];
		_cadenas 			= new GameObject[_allElements._listOfSkates.Count];
		
		for(int i = 0; i < _skates.Length; i++)
		{
			//Instantiate du personnage									
			GameObject model 	= Resources.Load("Skates/" + _allElements._listOfSkates[i]._itemPathName) as GameObject;
			_skates[i] 			= Instantiate(model, Vector3.zero, _skatesContainer.transform.rotation) as GameObject;
			// The instance is renamed to its path name so the raycast's collider name and
			// GameObject.Find in ChooseSkates can map a tap back to this index.
			_skates[i].name 	= _allElements._listOfSkates[i]._itemPathName;
			
			//Ajout du script permettant la rotation des skates sur eux-mêmes
			_skates[i].transform.GetChild(0).gameObject.AddComponent(typeof(InfiniteRotation2));
			
			//Activationd es skates visibles à toutes les cameras IZI
			Transform skateMesh = _skates[i].GetComponentInChildren<Renderer>().transform;
			// Layer 5 is Unity's built-in UI layer.
			skateMesh.gameObject.layer = 5;
			
			//Ajout des élements nécessaires au drag des items dans le carroussel.
			_skates[i].AddComponent(typeof(BoxCollider));
			_skates[i].AddComponent(typeof(UIDragScrollView));
			_skates[i].GetComponent<UIDragScrollView>().scrollView = GameObject.Find("PanelSkates").GetComponent<UIScrollView>();
			_skates[i].GetComponent<BoxCollider>().center = new Vector3(0f, 0.06f, 0f);
			_skates[i].GetComponent<BoxCollider>().size = new Vector3(1.25f, 0.1f, 1.9f);
			
			//Ajout des noms des items en dessus de chaque item du carousel.
			GameObject _UILabel = Instantiate(_UILabelPrefab, Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;
			_UILabel.transform.parent = _namesUIContainer.transform;
			_UILabel.transform.localScale = new Vector3(1f, 1, 1f);
			_UILabel.transform.localEulerAngles = new Vector3(0, 180, 0);
			_UILabel.GetComponent<UILabel>().text = Lang.Get( _allElements._listOfSkates[i]._itemName );
			
			//Instantiate des cadenas pour les items non-debloqués.
			_cadenas[i] 			= Instantiate(_cadenasPrefab, Vector3.zero, Quaternion.Euler(0, 180, 0)) as GameObject;
			_cadenas[i].transform.parent = _cadenasContainer.transform;
			_cadenas[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			
			// Every padlock is instantiated; only locked items make it opaque and clickable, so
			// unlocked ones keep whatever alpha and collider state the prefab has.
			if(_allElements._listOfSkates[i]._itemUnlocked == false)
			{
				//Si l'item n'est pas encore débloqué : mise en place d'un matiériel gris opaque pour le skate et le nom de l'item en "???"
				//Activation du cadenas et de la possibilité de le clicker.														
				//CAdenas = 1 opaque
				_cadenas[i].GetComponent<UISprite>().alpha = 1;
				_cadenas[i].GetComponent<BoxCollider>().enabled = true;
				// "???"
				_UILabel.GetComponent<UILabel>().text = "???";
				// Modification du material de chaque skate non-debloqué avec le gris.
				
				_renderers = _skates[i].GetComponentsInChildren<Renderer>();
				foreach(Renderer rend in _renderers)
				{	
					rend.material = _greyMaterial;
					_skates[i].GetComponentInChildren<Renderer>().material = _greyMaterial;
					// The empty catch swallows the exception thrown when a renderer has no
					// ParticleSystem, so renderers without one are simply skipped.
					try 
					{
						rend.transform.GetComponent<ParticleSystem>().Stop();
					}
					catch
					{
					}
				} 
			}

			
			//Destruction des animators booléens qui ne peuvent pas être utilisés sur les items en uGUI / NGUI
			Destroy(_skates[i].GetComponentInChildren<Animator>());
			
			//Mise en place des items dans le container et de leur taille.
			_skates[i].transform.parent = _skatesContainer.transform;
			// Subtracts 100 from each axis rather than scaling; with a prefab scale of 120 the
			// result is 20. A prefab scale below 100 would give a negative, mirrored scale.
			_skates[i].transform.localScale = new Vector3(_skates[i].transform.localScale.x - 100f, _skates[i].transform.localScale.y - 100f, _skates[i].transform.localScale.z - 100f);
			_skates[i].transform.localEulerAngles = new Vector3(-55, -130, -50);
			
			//Modification de la taille du carousel horizontal en fonction du nb d'items présent.
			_scrollSize.GetComponent<UISprite>().width += 450;
		}
		
		//Instantiate des ronds noirs (selector) derrières les items les plus proches de la "camera" RTT
		for(int i = 0; i < _skatesSelector.Length; i++)
		{
			_skatesSelector[i] 			= Instantiate(_UISpritePrefab, Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject;
			_skatesSelector[i].transform.parent = _selectionUIContainer.transform;
			_skatesSelector[i].transform.localScale = new Vector3(1f, 1, 1f);
		}
		
		//Mise en avant de l'item actif au lancement du menu : 
		
		int 				 _id = System.Array.IndexOf(_skates, GameObject.Find(_infoSelected._skateSelectedPath));
		_skatesSelector[_id].GetComponent<UISprite>().alpha = 1;
		
		//Adaptation du scoll du carousel.
		
		
		_scrollSize.transform.localPosition = new Vector3((_scrollSize.GetComponent<UISprite>().width - 100) / 2,
                                                          _scrollSize.transform.localPosition.y,
                                                          _scrollSize.transform.localPosition.z);
		_scrollSize.GetComponent<UISprite>().height = 500;
	}
	
	void Update()
	{
		// Au premier update : apres l'initialisation de tous les items, on décale les containers crées (qui sont à l'origine du repere)
		// a gauche de l'écran pour qu'on puisse les voir.
		
		if(_firsTimeUpdate == false)
		{
			_firsTimeUpdate = true;
			
			_selectionUIContainer.transform.localPosition 	= new Vector3(120, 1, 150);
			_cadenasContainer.transform.localPosition 		= new Vector3(120, 1, -400);
			_namesUIContainer.transform.localPosition 		= new Vector3(120, 190, -4);
			_skatesContainer.transform.localPosition 		= new Vector3(120, -45, 0);
		}
		
		// Lors du premier clic, et du relachement du clic sur mobile/desktop
		
		if (Input.GetMouseButtonDown(0))
		{
			// Each press restarts the 0.15 s window, so only a release within 0.15 s of the press
			// counts as a tap; a longer press is treated as a drag.
			StopAllCoroutines();
			StartCoroutine(SlideOrSelect());
		}
		
		if(Input.GetMouseButtonUp(0) && _canSelect)
		{
			RaycastHit hit;
			Ray ray 		= Camera.main.ScreenPointToRay(Input.mousePosition);

			// A l'aide d'un raycast, on évite les double-clics après un léger drag, et on  améliore la détection pour le skate, le cadenas etc...
			
			if (Physics.Raycast(ray, out hit) && hit.collider != null && hit.collider.name != "Sprite(Clone)" &&  hit.collider.name != "ScrollContainer" && hit.collider.name != "Hats" &&  hit.collider.name != "Skates" &&  hit.collider.name != "Tricks" &&  hit.collider.name != "Character" &&  hit.collider.name != "Home" &&  hit.collider.name != "Label_Names(Clone)" && hit.collider.tag == "Skates")
			{	
				Debug.Log(hit.collider.name);
				ChooseSkates(hit.collider.name);                          
			}
			// hit stays default when the raycast misses, so collider is null and this check is
			// skipped.
			if(hit.collider != null && hit.collider.name == "Cadenas(Clone)")
			{
				// A tap on a locked skate's padlock logs the event and opens the full-game
				// purchase.
				GetComponent<CustomTracking>().PopUpAchat("Skate locked");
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
	/// Selects a skate by collider name. Locked skates still play the selection sound but change
	/// nothing else.
	/// </summary>
	public void ChooseSkates(string _colName)
	{
		if(this.gameObject.activeSelf == true)
		{
			_source.PlayOneShot(_sonSelection);
			// A l'aide de l'id donnée dans le tableau _listOfSkates de AllUnnlockableElements (avec l'id du nom, par exemple de GameObject.Find("skateGoodSkeleton")
			// on comunique au script PersonalisationInformation dans l'InformationContainer qui est le personnage que l'on selectionne.
			int _id = System.Array.IndexOf(_skates, GameObject.Find(_colName));
			Debug.Log(_id);
			if(_allElements._listOfSkates[_id]._itemUnlocked == true)
			{
				_infoSelected._skateSelectedPath = _colName;
				
				
				// The game is saved twice in this branch, before and after the visual update.
				SaveManager.singleton.SaveGame();
				//Celui-ci permet de donner des instructions graphiques pour indiquer que l'item a bien ete selectionne.
				//tous les skates
				for(int i = 0; i < _skates.Length; i++)
				{
					_skatesSelector[i].GetComponent<UISprite>().alpha = 0;
				}
				//le nouveau skate
				_skatesSelector[_id].GetComponent<UISprite>().alpha = 1;
				
				ParticleSystem _particule ;
				
				_particule = Instantiate(_playerSelected, _skates[_id].transform.position + _decalageParticleSystem, _skates[_id].transform.rotation) as ParticleSystem;
				SaveManager.singleton.SaveGame();
		
			}	
		}
	}
}
