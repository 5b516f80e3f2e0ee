/*
 * Any collider entering this trigger, whatever its tag, makes main run PlayerCrash.
 */
using UnityEngine;

public class CrashTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
	{
        R.get.main.PlayerCrash();
    }
}
