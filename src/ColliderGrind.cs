/*
 * Tracks whether this object overlaps any trigger tagged "Rail" or "Rail2", keeping a separate
 * overlap count for each tag. Each rail entry is also reported to objManager.CheckSpecialGrind.
 */
using UnityEngine;

public class ColliderGrind : MonoBehaviour {

	public bool touchingRail;
	/// <summary>
	/// Counting overlaps keeps touchingRail true while passing between adjacent rails, until the
	/// last one is exited.
	/// </summary>
	int nbTouchedRails;


	public bool touchingRail2;
	int nbTouchedRails2;

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Rail")
		{
			nbTouchedRails++;
			touchingRail=true;
            R.get.objManager.CheckSpecialGrind(other);
		}

		if(other.tag == "Rail2")
		{
            nbTouchedRails2++;
			touchingRail2=true;
            R.get.objManager.CheckSpecialGrind(other);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Rail")
		{
			nbTouchedRails--;
			if(nbTouchedRails <= 0)
			{
				touchingRail=false;
			}
		}

		if(other.tag == "Rail2")
		{
			nbTouchedRails2--;
			if(nbTouchedRails2 <= 0)
			{
				touchingRail2=false;
			}
		}

	}
}
