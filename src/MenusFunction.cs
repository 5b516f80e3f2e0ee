using UnityEngine;
using UnityEngine.Analytics;
// gere les transitions entre les differents menus
public class MenusFunction : MonoBehaviour
{		
	void Start ()
	{
		
	}
	
	void Update ()
	{

	}
	
	/// <summary>
	/// Loads the "LevelSelection" scene by name, so the scene has to be in the build settings.
	/// </summary>
	public void GoToLevelSelection()
	{
		Application.LoadLevel("LevelSelection");
	}
}
