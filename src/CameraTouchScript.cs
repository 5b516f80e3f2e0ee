/*
 * Pans the main camera by a single-finger drag, converting the touch delta through per-axis
 * sensitivity and frame time. When _updateZoomSensitivity is set, the sensitivity follows the
 * camera's orthographic size.
 */
using UnityEngine;

public class CameraTouchScript : MonoBehaviour {

	public bool _invertMoveX = false;
	
	public bool _invertMoveY = false;
	
	public Camera _mainCamera;
	
	public float _moveSensitivityX = 1.0f;
	
	public float _moveSensitivityY = 1.0f;

	public bool _updateZoomSensitivity = true;
	
	public float _minZoom = 1f;
	
	public float _maxZoom = 20f;
	
	// Use this for initialization
	void Start () 
	{
		_mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if (_updateZoomSensitivity)
		{
			// For example, an orthographicSize of 10 gives a sensitivity of 2, so zoomed-out views
			// pan further per pixel dragged.
			_moveSensitivityX = _mainCamera.orthographicSize / 5.0f;
			_moveSensitivityY = _mainCamera.orthographicSize / 5.0f;
		}

		Touch[] myTouches = Input.touches;
		
		if(myTouches.Length > 0 && myTouches[0].phase == TouchPhase.Moved)
		{
			Vector2 deltaTouch = myTouches [0].deltaPosition;
			float moveX = deltaTouch.x * _moveSensitivityX * Time.deltaTime;
			// By default the delta is negated so the camera moves opposite to the finger and the
			// scene appears to follow the drag; the invert flags keep the raw direction.
			moveX = _invertMoveX ? moveX : moveX * -1f;
			
			float moveY = deltaTouch.y * _moveSensitivityY * Time.deltaTime;
			moveY = _invertMoveY ? moveY : moveY * -1f;

			_mainCamera.transform.position += new Vector3(moveX, moveY, 0);
		}		
	}
}
