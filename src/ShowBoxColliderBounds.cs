/*
 * Editor aid that draws yellow gizmos over the BoxCollider bounds of each listed Transform, either
 * as wire outlines or as solid cubes depending on T_wired_F_whole_Cube.
 */
using UnityEngine;
using System.Collections.Generic;

//attribut pour voir la box de debug en mode edition
[ExecuteInEditMode]
public class ShowBoxColliderBounds : MonoBehaviour {

    [Header("Gizmo type ---------------------")]
    [Tooltip("True for wired debug and false for whole cube mesh debug")]
    public bool T_wired_F_whole_Cube;

    [Header("List of Transforms to debug ---------------------")] 
    [Header("")]
    [Tooltip("List of boxes to debug box collider bounds")]
    public List<Transform> _boxesToDebug = new List<Transform>();

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;

        if(T_wired_F_whole_Cube)
        {
            foreach (Transform t in _boxesToDebug)
            {
                // Collider bounds are a world-space axis-aligned box, so a rotated collider is
                // drawn as the box that encloses it.
                if (t != null)
                {
                    Gizmos.DrawWireCube(t.GetComponent<BoxCollider>().bounds.center, t.GetComponent<BoxCollider>().bounds.size);
                }
            }

        }

        // The two branches test opposite values of the flag, so exactly one drawing mode runs per
        // call.
        if (!T_wired_F_whole_Cube)
        {
            foreach (Transform t in _boxesToDebug)
            {
                if (t != null)
                {
                    Gizmos.DrawCube(t.GetComponent<BoxCollider>().bounds.center, t.GetComponent<BoxCollider>().bounds.size);
                }
            }

        }
    }
}
