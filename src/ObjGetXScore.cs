/*
 * Compares the hidden score with scoreAmount on each Check and completes the first time the score
 * is at least that amount.
 */
using UnityEngine;

public class ObjGetXScore : Objective 
{
	public int scoreAmount;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objGetXScore";
		this.desc = Lang.Get("GetScore") + " " + this.scoreAmount;
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			if (R.get.main.hiddenScore >= this.scoreAmount)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
