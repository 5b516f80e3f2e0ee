using UnityEngine;

/// <summary>
/// The InformationContainer every scene starts with: the saved game, the player's choices, the
/// catalogue, Google Play Games, the music, the tracking and the store. The first one lives
/// through scene loads; SaveManager removes a later copy in its Awake.
/// </summary>
public static class Container
{
	public static GameObject Build()
	{
		GameObject go = B.Obj("InformationContainer");
		// SaveManager first: a later copy is gone before the other scripts' Awake.
		B.Add<SaveManager>(go);
		B.Add<AllUnlockableElements>(go);
		B.Add<PersonalisationInformation>(go);
		B.Add<GPGManager>(go);
		MusicSound music = B.Add<MusicSound>(go);
		music._source = B.Add<AudioSource>(go);
		music._source.loop = true;
		B.Add<CustomTracking>(go);
		B.Add<Purchaser>(go);
		return go;
	}

	/// <summary>The container that lives through the loads: the first one built, while a scene that
	/// loads later is being built (its own copy removes itself in its Awake).</summary>
	public static GameObject Live()
	{
		return GameObject.Find("InformationContainer");
	}
}
