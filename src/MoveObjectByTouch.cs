/*
 * Drags the attached object along X with touches, lets it coast after release, and keeps it inside
 * the MapBounds collider. Update applies inertia and handles touch phases; LateUpdate then clamps
 * the result, so each frame ends inside the bounds.
 */
using UnityEngine;

public class MoveObjectByTouch : MonoBehaviour {

    [Header ("Level map movement Settings ---------------")]
    public GameObject _MapOfLevels;
    /// <summary>
    /// _offset holds the touch point relative to the map position, so the map keeps that distance
    /// from the finger instead of jumping to it.
    /// </summary>
    public Vector3 _GOcenter, _touchPosition, _offset, _newGOCenter;
    private RaycastHit _hit;
    public bool _draggingMode;

    [Header ("Inertia Settings ---------------")]
    [Space(10)]
    public float _SmoothTime;
    public float _inertiaSpeed;
    private Vector3 _velocity;
    private bool _underInertia;
    private float _time;

    [Header ("Bounds of map Settings ---------------")]
    [Space(10)]
    private GameObject _mapBounds;
    private BoxCollider _mapBoundsCollider;
    private BoxCollider _mapCollider;



    private void Start () {
	    _MapOfLevels = gameObject;
		_mapBounds = GameObject.Find("MapBounds");
		_mapCollider = _MapOfLevels.GetComponent<BoxCollider>();
		_mapBoundsCollider = _mapBounds.GetComponent<BoxCollider>();
    }

    private void Update () {

		// Inertia runs for at most _SmoothTime seconds; velocity is lerped toward zero by the
		// growing _time, so it fades faster each frame and is zero once _time reaches 1.
		if(_underInertia && _time <= _SmoothTime) {
			_MapOfLevels.transform.position += new Vector3(_velocity.x,0,0) * _inertiaSpeed;
			_velocity = Vector3.Lerp(_velocity, Vector3.zero,_time);
			_time += Time.smoothDeltaTime;

		} else {
			_underInertia = false;
			_time = 0;
		}

        foreach (Touch _touch in Input.touches) {

			switch (_touch.phase) {
            case TouchPhase.Began:
				_underInertia = false;
				Ray _ray = Camera.main.ScreenPointToRay(_touch.position);
				// Dragging starts only if a sphere cast of radius 0.3 from the touch hits some
				// collider.
				if (Physics.SphereCast(_ray,0.3f, out _hit)) {
					_GOcenter = _MapOfLevels.transform.position;
                    _touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    _offset = _touchPosition - _GOcenter;
					_draggingMode = true;
                }
				break;

            case TouchPhase.Moved:
                if (_draggingMode) {
					var _prevPos = _newGOCenter;
						_touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						_newGOCenter = _touchPosition - _offset;
						// Y and Z are forced to 0; velocity is the change since the previous move
						// and feeds the inertia.
						_MapOfLevels.transform.position = new Vector3(_newGOCenter.x,0,0);
						_velocity = _newGOCenter - _prevPos;
				}
				break;

            case TouchPhase.Ended:
				_draggingMode = false;
				_underInertia = true;
				break;
            }
        }
    }

	private void LateUpdate () {
		
		// If the map's right edge passes the bounds' right edge, the map is placed so the edges
		// meet; e.g. bounds max.x 10 and map extents.x 4 give position x 6.
		if (_mapBoundsCollider.bounds.max.x < _mapCollider.bounds.max.x) {
			_MapOfLevels.transform.position = new Vector3(_mapBoundsCollider.bounds.max.x - _mapCollider.bounds.extents.x, 0, 0);
		}

		// Same on the left: bounds min.x −10 with extents.x 4 gives position x −6.
		if (_mapBoundsCollider.bounds.min.x > _mapCollider.bounds.min.x) {
			_MapOfLevels.transform.position = new Vector3(_mapBounds.GetComponent<BoxCollider>().bounds.min.x + _mapCollider.bounds.extents.x, 0, 0);
		}
	}
}
