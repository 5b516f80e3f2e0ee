/*
 * Requires every listed rail to be grinded at least once: CheckGrind, fed by
 * ObjectiveManager.CheckSpecialGrind, flags the matching rail's slot, and Check completes only
 * when all flags are set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjGrindSpecial : Objective 
{
	public string specialDesc;
	public List<Collider> rails;
	private List<bool> okGrindRails;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objGrindSpecial";
		this.desc = Lang.Get(this.specialDesc);
		
		this.okGrindRails = new List<bool>();
		for (int i=0; i<this.rails.Count; i++)
		{
			this.okGrindRails.Add(false);
		}
	}
	
	public void CheckGrind(Collider grind)
	{
		for (int i=0; i<this.rails.Count; i++)
		{
			if (this.rails[i] == grind)
			{
				this.okGrindRails[i] = true;
			}
		}
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			// Assumes completion, then clears it if any rail is still unflagged; with an empty
			// rails list the first Check completes.
			this.completed = true;
			for (int i=0; i<this.okGrindRails.Count; i++)
			{
				if (!this.okGrindRails[i])
				{
					this.completed = false;
				}
			}
			
			if (this.completed)
			{
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
