// Stand-in for NGUI: UIScrollView (moved in x by a drag, see NGUIEvents), UIDragScrollView (which scroll view a
// drag that starts on its object moves) and UIGrid (lays its children out in one row, cellWidth apart, keeping
// their z).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    static UIDragScrollView() { NGUIEvents.Hook(); }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    int mPlaced = -1;

    void Start() { Reposition(); }

    // Children are parented at run time without being placed: lay them out again whenever their number changes.
    void LateUpdate() { if (transform.childCount != mPlaced) Reposition(); }

    public void Reposition()
    {
        mPlaced = transform.childCount;
        for (int i = 0; i < mPlaced; i++)
        {
            Transform t = transform.GetChild(i);
            t.localPosition = new Vector3(cellWidth * i, 0f, t.localPosition.z);
        }
    }
}
