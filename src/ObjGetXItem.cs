/*
 * Tracks a fixed list of colliders: ObjectiveManager.CheckSpecialItem forwards each touched
 * collider to CheckItem, which counts matches, and Check completes once that count reaches the
 * list size taken in Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjGetXItem : Objective 
{
	public string specialDesc;
	public List<Collider> items;
	private int nbItems;
	private int currentNbItems;
	
	[Tooltip("Piles/Pieces/Casques/Clefs")]
	public string _itemType = "Piles";
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objGetXItem";
		this.desc = Lang.Get(this.specialDesc);
		
		this.nbItems = this.items.Count;
		this.currentNbItems = 0;
	}
	
	public void CheckItem(Collider item)
	{
		for (int i=0; i<this.items.Count; i++)
		{
			// Each matching call adds one, so touching the same item twice counts twice.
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
