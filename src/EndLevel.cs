/*
 * Any collider entering this trigger calls main.EndLevel, with no tag check.
 */
using UnityEngine;

public class EndLevel : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        R.get.main.EndLevel();
    }
}
