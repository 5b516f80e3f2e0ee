using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Downloads a bundle of levels from the content server, then loads one of its scenes. Sits beside
/// MenuPrincipalManager and EndGameUI, which set the bundle and the scene before StartScene.
/// </summary>
public class LoadScenes : MonoBehaviour {

	public string sceneAssetBundle;
	public string sceneName;
	/// <summary>
	/// The content server: a file://, http:// or https:// address, given by the scene's settings.
	/// </summary>
	public string _contentServerURL;

	/// <summary>
	/// Throws before its first yield when the address can't be used (empty, another scheme, or a
	/// local bundle that isn't there), so the caller's catch shows the download error. A download
	/// that fails later is only logged. The progress, 0 to 100, goes to SaveManager._progressBar.
	/// </summary>
	public IEnumerator StartScene()
	{
		string url = _contentServerURL.TrimEnd('/') + "/" + sceneAssetBundle;
		if (!url.StartsWith("file://") && !url.StartsWith("http://") && !url.StartsWith("https://"))
		{
			throw new System.ArgumentException("Content server address can't be used: '" + _contentServerURL + "'");
		}
		if (url.StartsWith("file://") && !File.Exists(new System.Uri(url).LocalPath))
		{
			throw new FileNotFoundException("No level bundle at " + url);
		}

		SaveManager.singleton._progressBar = 0;
		WWW www = new WWW(url);
		while (!www.isDone)
		{
			SaveManager.singleton._progressBar = www.progress * 100;
			yield return null;
		}
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("Level bundle not downloaded from " + url + ": " + www.error);
			yield break;
		}

		// Taking the bundle loads it, which makes its scenes loadable by name. A bundle already
		// loaded by an earlier download gives null and its scenes stay loadable.
		AssetBundle bundle = www.assetBundle;
		SaveManager.singleton._progressBar = 100;
		Application.LoadLevel(sceneName);
	}
}
