/*
 * Reports this trigger to R.get.objManager.CheckGap when a Character enters, then destroys itself.
 */
using UnityEngine;

public class TriggerGap : MonoBehaviour
{

    void OnTriggerEnter( Collider other )
	{
		if(other.tag == "Character")
		{
            R.get.objManager.CheckGap( GetComponent<Collider>() );
            Destroy( gameObject );
		}
	}
}
