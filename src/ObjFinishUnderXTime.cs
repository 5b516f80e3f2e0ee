/*
 * Completes only after the level has ended, when the final level timer is at or under time; a run
 * ending exactly at time still counts.
 */
using UnityEngine;

public class ObjFinishUnderXTime : Objective 
{
	public float time;
	
	override public void Init()
	{
		base.Init();
		
		this.typeObj = "objFinishUnderXTime";
		this.desc = Lang.Get("DoItInLessThan") + " " + U.FormatSeconds(time);
	}
	
	override public void Check()
	{
		base.Check();
		
		if (R.get.main.hasEnded && !this.completed)
		{
			if (R.get.main.finalTimerLevel <= this.time)
			{
				this.completed = true;
				
				R.get.menu.ShowMiniObj(this.id);
			}
		}
	}
}
