using UnityEngine;

public class DoParticle : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Called when a tween finishes; starts the child particle system and plays the star explosion
    /// sound.
    /// </summary>
    public void EndTween()
    {
        GetComponentInChildren<ParticleSystem>().Play();       
        R.get._soundManager.PlaySound(R.get._soundManager._starExplosion);
       
    }
}
