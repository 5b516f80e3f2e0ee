/*
 * Counts touched gap colliders: ObjectiveManager.CheckGap passes each collider to CheckItem,
 * matches add one, and Check completes once the count reaches the number of listed colliders.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjJumpGap : Objective 
{
	public string specialDesc;
	public List<Collider> items;
	private int nbItems;
	private int currentNbItems;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objJumpGap";
		this.desc = Lang.Get(this.specialDesc);
		
		this.nbItems = this.items.Count;
		this.currentNbItems = 0;
	}
	
	public void CheckItem(Collider item)
	{
		for (int i=0; i<this.items.Count; i++)
		{
			// Touching the same collider again counts again.
			if (this.items[i] == item)
			{
				this.currentNbItems++;
			}
		}
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			if (this.currentNbItems >= this.nbItems)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
