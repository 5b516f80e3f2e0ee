/*
 * On Start, spawns a copy of the _angelo prefab at this object's position with no rotation and
 * keeps its GameObject in _target.
 */
using UnityEngine;

public class InstantiateAnim : MonoBehaviour {

    public Transform _angelo;
    public GameObject _target;

    void Start()
    {

        _target = ((Transform)Instantiate(_angelo, transform.position, Quaternion.identity)).gameObject;


    }

    void Update()
    {

    }

}
