/*
 * Counts accumulated frame time up to _time seconds, then loads the start-logo scene, repeating
 * the call each frame until the switch happens.
 */
using UnityEngine;

public class EndDemo : MonoBehaviour {

    public float _time = 3.0f;
    private float _actualTime;
	
	void Start () {
	
	}
	

	void Update () {

        if (_actualTime < _time)
        {
            _actualTime += Time.deltaTime;
        }

        else
        {
            Application.LoadLevel("LogoOnApplicationStart");
        }
	
	}
}
