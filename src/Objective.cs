/*
 * Base for objectives: each subclass fills desc and typeObj in Init and sets completed in Check.
 */
using UnityEngine;

public class Objective : MonoBehaviour 
{
	[HideInInspector]
	public int type;
	[HideInInspector]
	public string name;
	[HideInInspector]
	public bool completed;
	[HideInInspector]
	public string desc;
	/// <summary>
	/// ObjectiveManager sets this to the child index.
	/// </summary>
	[HideInInspector]
	public int id;
	[HideInInspector]
	public string typeObj;
	
	public virtual void Init() 
	{
	}
	public virtual void Check()
	{		
	}
}
