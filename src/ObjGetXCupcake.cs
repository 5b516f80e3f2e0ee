/*
 * Polls the total cupcake count on each Check and completes once it reaches cupcakeAmount;
 * completed then stays set, so the mini objective shows once.
 */
using UnityEngine;

public class ObjGetXCupcake : Objective 
{
	public int cupcakeAmount;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objGetXCupcake";
		this.desc = Lang.Get("Get") + " " + this.cupcakeAmount + " " + Lang.Get("Cupcakes");
	}
	
	override public void Check()
	{
		base.Check();
		
		if (!this.completed)
		{
			if (R.get.main.totalCupcake >= this.cupcakeAmount)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
