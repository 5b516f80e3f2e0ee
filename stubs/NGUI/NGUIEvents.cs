// Stand-in for NGUI's event system (the part of UICamera the game relies on): the pointer (finger or mouse
// button 0) is cast from the main camera into the colliders. A press on an object with a UIDragScrollView
// drags its scroll view in x with the pointer; a release on the pressed object without a drag is a click,
// which runs that object's enabled UIButton's onClick.
using UnityEngine;

static class NGUIEvents
{
    const float DragThreshold = 10f;   // pixels the pointer may move before a press becomes a drag

    static bool hooked;
    static GameObject pressed;
    static UIScrollView dragged;
    static Vector3 pressPosition, lastPosition;
    static float depth;
    static bool moved;

    /// <summary>Starts listening to the engine's frames; called when the first button or drag area is made.</summary>
    internal static void Hook()
    {
        if (hooked) return;
        hooked = true;
        EngineHost.AfterUpdate += Frame;
        EngineHost.Resetting += () => { pressed = null; dragged = null; };
    }

    static void Frame()
    {
        Camera cam = Camera.main;
        if (cam == null) return;
        Vector3 position = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            pressed = Hit(cam, position);
            UIDragScrollView drag = pressed != null ? pressed.GetComponent<UIDragScrollView>() : null;
            dragged = drag != null ? drag.scrollView : null;
            depth = pressed != null ? cam.WorldToScreenPoint(pressed.GetComponent<Collider>().bounds.center).z : 0f;
            pressPosition = lastPosition = position;
            moved = false;
            return;
        }
        if (pressed == null) return;
        if (position != lastPosition)
        {
            if ((position - pressPosition).magnitude > DragThreshold) moved = true;
            if (dragged != null)
            {
                Vector3 delta = cam.ScreenToWorldPoint(new Vector3(position.x, position.y, depth))
                    - cam.ScreenToWorldPoint(new Vector3(lastPosition.x, lastPosition.y, depth));
                dragged.transform.position += new Vector3(delta.x, 0f, 0f);
            }
            lastPosition = position;
        }
        if (!Input.GetMouseButtonUp(0)) return;
        GameObject released = Hit(cam, position);
        UIButton button = released == pressed && !moved ? pressed.GetComponent<UIButton>() : null;
        pressed = null;
        dragged = null;
        if (button != null && button.isEnabled) EventDelegate.Execute(button.onClick);
    }

    static GameObject Hit(Camera cam, Vector3 position)
    {
        RaycastHit hit;
        return Physics.Raycast(cam.ScreenPointToRay(position), out hit) ? hit.collider.gameObject : null;
    }
}
