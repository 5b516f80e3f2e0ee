/*
 * Reads the player's current combo on each Check and completes the first time it reaches
 * comboAmount; a later drop in combo does not undo it.
 */
using UnityEngine;

public class ObjGetXCombo : Objective 
{
	public int comboAmount;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objGetXCombo";
		this.desc = Lang.Get("GetCombo") + " " + this.comboAmount + "";
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			if (R.get.player.combo >= this.comboAmount)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
