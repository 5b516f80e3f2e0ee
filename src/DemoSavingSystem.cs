/*
 * Holds three objective flags for each of four levels on a single object that survives scene
 * loads.
 */
using UnityEngine;

public class DemoSavingSystem : MonoBehaviour {

    public bool _level1Obj1;
    public bool _level1Obj2;
    public bool _level1Obj3;

    public bool _level2Obj1;
    public bool _level2Obj2;
    public bool _level2Obj3;

    public bool _level3Obj1;
    public bool _level3Obj2;
    public bool _level3Obj3;

    public bool _level4Obj1;
    public bool _level4Obj2;
    public bool _level4Obj3;

    static bool spawned = false;

	void Awake()
	{
		// The static flag keeps only the first instance; any copy in a later scene is destroyed in
		// Awake, so flags set on the survivor persist.
		if (!spawned) 
		{
			spawned=true;
			DontDestroyOnLoad (transform.gameObject);
		}
		else
		{
			DestroyImmediate(this.gameObject);
		}

	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
