using UnityEngine;

public class CameraBehavior : MonoBehaviour {

    Transform player;
    Vector3 offsetCamera;
    // Use this for initialization
	void Start ()
	{
	    player = GameObject.Find("Player").transform;
        // The offset is fixed at Start, so the camera keeps this distance but never rotates with
        // the player.
        offsetCamera = transform.position - player.position;
    }
	
	// Update is called once per frame
	void LateUpdate ()
	{
        Vector3 newPos = player.position;
	    newPos += offsetCamera;
	    transform.position = newPos;
	}
}
