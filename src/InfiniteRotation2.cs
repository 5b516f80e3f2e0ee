using UnityEngine;

/// <summary>
/// Turns its object on itself around the world's up axis, for as long as it lives (the boards of
/// the Selection carousel, which may sit tilted on their model: they turn like on a turntable
/// whatever their own axes).
/// </summary>
public class InfiniteRotation2 : MonoBehaviour {

	/// <summary>
	/// Degrees per second.
	/// </summary>
	public float _speed = 30f;

	void Update()
	{
		transform.RotateAround(transform.position, Vector3.up, _speed * Time.deltaTime);
	}
}
