using UnityEngine;

/// <summary>
/// Turns its object on itself around its own up axis, for as long as it lives (the hats of the
/// Selection carousel).
/// </summary>
public class InfiniteRotation : MonoBehaviour {

	/// <summary>
	/// Degrees per second.
	/// </summary>
	public float _speed = 45f;

	void Update()
	{
		transform.Rotate(0, _speed * Time.deltaTime, 0);
	}
}
