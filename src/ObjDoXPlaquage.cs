/*
 * Counts landings passed to DidPlaquage by ObjectiveManager.CheckPlaquage, and Check completes the
 * objective once that count reaches nbPlaquage.
 */
using UnityEngine;

public class ObjDoXPlaquage : Objective 
{
	public int nbPlaquage;
	private int currentNbPlaquage;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objDoXPlaquage";
		this.desc = Lang.Get("Land") + " " + this.nbPlaquage + " " + Lang.Get("TricksCorrectly");
		
		this.currentNbPlaquage = 0;
		
	}
	
	public void DidPlaquage()
	{
		this.currentNbPlaquage++;
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			// With nbPlaquage at zero or below, the first Check completes it before any landing.
			if (this.currentNbPlaquage >= this.nbPlaquage)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
