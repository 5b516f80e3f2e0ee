/*
 * Plays the cupcake pickup sound through R.get._soundManager once, when this object starts.
 */
using UnityEngine;

public class CupcakesSounds : MonoBehaviour {

    


    void Start()
    {
        R.get._soundManager.GotCupcakeSound();
    }
    void Update()
    {

    }
}
