/*
 * Counts grind events passed to DidGrind by ObjectiveManager.CheckGrind, and on a later Check
 * completes once the count reaches nbGrind, showing its mini objective once.
 */
using UnityEngine;

public class ObjDoXGrind : Objective 
{
	public int nbGrind;
	private int currentNbGrind;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objDoXGrind";
		this.desc = Lang.Get("Grind") + " " + this.nbGrind + " " + Lang.Get("Rails");
		
		this.currentNbGrind = 0;
		
	}
	
	public void DidGrind()
	{
		this.currentNbGrind++;
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			if (this.currentNbGrind >= this.nbGrind)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
