/*
 * When an object tagged Character enters, increments main's cupcake total, refreshes the menu
 * label, replays the counter's scale tween, spawns two effects and destroys this cupcake.
 */
using UnityEngine;

public class Cupcake : MonoBehaviour {

    public GameObject destroyFX;
    public GameObject _collectCupcakesFX;

	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Character")
		{
            R.get.main.totalCupcake++;
            R.get.menu.labelCupcake.text = "" + R.get.main.totalCupcake;
            //Clone the effect
            R.get._cupcakesTweenScale.enabled = true;
            // Resetting to the beginning replays the pop for every pickup, even if the previous
            // tween is still running.
            R.get._cupcakesTweenScale.ResetToBeginning();
            Instantiate(_collectCupcakesFX, R.get._cupcakesparticles.transform.position, R.get._cupcakesparticles.transform.rotation);
            Instantiate(destroyFX, transform.position, transform.rotation);
            Destroy(gameObject);
        }
    }
}
