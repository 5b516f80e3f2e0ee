/*
 * Collects one Objective from each child transform, initialises and numbers it by child index,
 * then routes gameplay events to matching objectives. Event methods select objectives by the
 * typeObj string set in each subclass Init, skip completed ones and cast to the subclass.
 * CheckObjectives runs every Check, where completion is decided.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectiveManager : MonoBehaviour 
{
	[HideInInspector]
	public List<Objective> objectives;
	
	public void Init() 
	{
		objectives = new List<Objective>();
		for (int i=0; i<this.transform.childCount; i++)
		{
			// Each child needs an Objective component; without one GetComponent yields null and
			// the next call throws.
			Objective objective = this.transform.GetChild(i).GetComponent<Objective>();
			objective.Init();
			// id is assigned after Init, so Init cannot rely on it; Check later passes it to
			// ShowMiniObj.
			objective.id = i;
			this.objectives.Add(objective);
		}
	}
	public void CheckObjectives()
	{
		for (int i=0; i<this.objectives.Count; i++)
		{
			this.objectives[i].Check();
		}
	}
	public void CheckSpecialGrind(Collider grind)
	{
		for (int i=0; i<this.objectives.Count; i++)
		{
			// The string must equal what the subclass writes in Init, or this objective never
			// receives the event.
			if (this.objectives[i].typeObj == "objGrindSpecial" && !this.objectives[i].completed)
			{
				ObjGrindSpecial objGrindSpecial = this.objectives[i] as ObjGrindSpecial;
				objGrindSpecial.CheckGrind(grind);
			}
		}
	}
	public void CheckSpecialItem(Collider item)
	{
		for (int i=0; i<this.objectives.Count; i++)
		{
			if (this.objectives[i].typeObj == "objGetXItem" && !this.objectives[i].completed)
			{
				ObjGetXItem objGetXItem = this.objectives[i] as ObjGetXItem;
				objGetXItem.CheckItem(item);
			}
		}
	}
	public void CheckGap(Collider item)
	{
		for (int i=0; i<this.objectives.Count; i++)
		{
			if (this.objectives[i].typeObj == "objJumpGap" && !this.objectives[i].completed)
			{
				ObjJumpGap objJumpGap = this.objectives[i] as ObjJumpGap;
				objJumpGap.CheckItem(item);
			}
		}
	}
	
	public void CheckPlaquage()
	{
		for (int i=0; i<this.objectives.Count; i++)
		{
			if (this.objectives[i].typeObj == "objDoXPlaquage" && !this.objectives[i].completed)
			{
				ObjDoXPlaquage objDoXPlaquage = this.objectives[i] as ObjDoXPlaquage;
				objDoXPlaquage.DidPlaquage();
			}
		}
	}
	public void CheckGrind()
	{
		for (int i=0; i<this.objectives.Count; i++)
		{
			if (this.objectives[i].typeObj == "objDoXGrind" && !this.objectives[i].completed)
			{
				ObjDoXGrind objDoXGrind = this.objectives[i] as ObjDoXGrind;
				objDoXGrind.DidGrind();
			}
		}
	}
}
