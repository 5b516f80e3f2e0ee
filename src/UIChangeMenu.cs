using UnityEngine;

//Gere le fonctionnalites du menu selection d'equipement

public class UIChangeMenu : MonoBehaviour 
{
	public GameObject 	_panelChars;
	public GameObject 	_panelHats;
	public GameObject 	_panelSkates;
	public GameObject 	_panelTricks;
	
	public GameObject 	_panelButtonsGB;
	public GameObject 	_buttonHomeGB;
	
	/// <summary>
	/// Lang.Init runs here, which has to come before the carousels' Awake calls Lang.Get; Unity
	/// does not guarantee the order of Awake between scripts.
	/// </summary>
	void Awake()
	{
		Lang.Init();
		_panelChars 		= GameObject.Find("PanelChars");
		_panelHats 			= GameObject.Find("PanelHats");
		_panelSkates 		= GameObject.Find("PanelSkates");
		_panelTricks 		= GameObject.Find("PanelTricks");
		
		_panelButtonsGB 	= GameObject.Find("PannelButtons");
		_buttonHomeGB 		= GameObject.Find("Home");
		Debug.Log(Camera.main.aspect);
		// At aspect ratios of 1.55 or less (4:3 is 1.33, 3:2 is 1.5), the button bar and the Home
		// button are moved to fixed positions.
		if(Camera.main.aspect <= 1.55f)
		{
			_panelButtonsGB.transform.localPosition 		= new Vector3(-310, -270, 0);
			_buttonHomeGB.transform.localPosition 			= new Vector3(405, -270, 0);
		}
	}

	/// <summary>
	/// Opens the tab that the map or the lottery asked for; Start, so every carousel has found its
	/// panel in Awake before three of them are hidden. No tracking event here: the map's inventory
	/// button sends EcranDeSelection before it loads this scene.
	/// </summary>
	void Start()
	{
		string tab = GameObject.Find("InformationContainer").GetComponent<PersonalisationInformation>()._typeOfInventory;
		_panelChars.SetActive(tab != "Hats" && tab != "Skates" && tab != "Tricks");
		_panelHats.SetActive(tab == "Hats");
		_panelSkates.SetActive(tab == "Skates");
		_panelTricks.SetActive(tab == "Tricks");
	}
	
	/// <summary>
	/// Each Choose method records the inventory type before the tracking call and leaves exactly
	/// one of the four panels active.
	/// </summary>
	public void ChooseChars()
	{
		AnalyticsData._typeOfInventory = "Characters";
		GetComponent<CustomTracking>().EcranDeSelection();
		_panelChars.SetActive(true);
		_panelHats.SetActive(false);
		_panelSkates.SetActive(false);
		_panelTricks.SetActive(false);
	}
	
	public void ChooseHats()
	{
		AnalyticsData._typeOfInventory = "Hats";
		GetComponent<CustomTracking>().EcranDeSelection();
		_panelChars.SetActive(false);
		_panelHats.SetActive(true);
		_panelSkates.SetActive(false);
		_panelTricks.SetActive(false);
	}
	
	public void ChooseSkates()
	{
		AnalyticsData._typeOfInventory = "Skates";
		GetComponent<CustomTracking>().EcranDeSelection();
		_panelChars.SetActive(false);
		_panelHats.SetActive(false);
		_panelSkates.SetActive(true);
		_panelTricks.SetActive(false);
	}
	
	public void ChooseTricks()
	{
		AnalyticsData._typeOfInventory = "Tricks";
		GetComponent<CustomTracking>().EcranDeSelection();
		_panelChars.SetActive(false);
		_panelHats.SetActive(false);
		_panelSkates.SetActive(false);
		_panelTricks.SetActive(true);
	}
}
