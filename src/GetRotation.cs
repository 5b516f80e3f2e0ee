/*
 * Copies refRotation's world rotation onto this object every frame.
 */
using UnityEngine;

public class GetRotation : MonoBehaviour {

    public Transform refRotation;

    void Start()
    {

    }

    void Update()
    {
        transform.rotation = refRotation.rotation;
    }
}
