/*
 * Lays out the children of this object in a single row or column centered on the parent's origin,
 * spaced by cellWidth or cellHeight and optionally ordered by name. Reposition counts the children
 * that will be placed, starts at a negative half-count offset and steps through them one cell at a
 * time, keeping each child's z. Calls made before Start only set repositionNow, which Update turns
 * into a real reposition; setting repositionNow from the inspector does the same, in edit mode
 * too.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIGridMid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// With Vertical, each step moves the next child down along y, and x stays 0.
    /// </summary>
    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine = 0;
    public bool repositionNow = false;
    public bool sorted = false;
    public bool hideInactive = true;

    //Arrange Middle
	
    bool mStarted = false;

    /// <summary>
    /// Recalculate the position of all elements within the grid, sorting them alphabetically if necessary.
    /// </summary>

    public void Reposition()
    {
        // The layout is deferred until Start has run.
        if (!mStarted)
        {
            repositionNow = true;
        }
        else
        {
            Transform myTrans = transform;
            // The starting offset is in cells and counts only the children that are placed. With 5
            // of them x starts at -2, so the cells sit at -2, -1, 0, 1 and 2 times the cell size.
            int count = 0;
            for (int i = 0; i < myTrans.childCount; ++i)
            {
                // Uses the same filter as the placement loops, so the offsets stay symmetric about
                // zero and hidden inactive children take no cell.
                if (!hideInactive || NGUITools.GetActive(myTrans.GetChild(i).gameObject)) count++;
            }
            // With 4 placed children x starts at -1.5, so with cellWidth 200 they land at -300,
            // -100, 100 and 300.
            float x = -(count - 1) / 2.0f;
            float y = 0;

            Debug.Log("x:" + x + " " + cellWidth*x);
            if (sorted)
            {
                List<Transform> children = new List<Transform>();

                for (int i = 0; i < myTrans.childCount; ++i)
                {
                    Transform t = myTrans.GetChild(i);
                    
                    if (t != null)
                    {
                        if (!this.hideInactive || NGUITools.GetActive(t.gameObject))
                        {
                            children.Add(t);
                        }
                    }
                }

                // Culture-sensitive name comparison, the same ordering SortByName gives.
                children.Sort(delegate(Transform a, Transform b) { return string.Compare(a.name, b.name); });

                for (int i = 0, imax = children.Count; i < imax; ++i)
                {
                    Transform t = children[i];

                    // The list was already filtered with this same test, so every child in it
                    // passes here.
                    if (NGUITools.GetActive(t.gameObject) || !hideInactive)
                    {
                        float depth = t.localPosition.z;
                        t.localPosition = (arrangement == Arrangement.Horizontal) ?
                            new Vector3(cellWidth * x, -cellHeight * y, depth) :
                            new Vector3(cellWidth * y, -cellHeight * x, depth);

                        x++;
                    }
                }

            }
            else
            {
                for (int i = 0; i < myTrans.childCount; ++i)
                {
                    Transform t = myTrans.GetChild(i);

                    if (NGUITools.GetActive(t.gameObject) || !hideInactive)
                    {
                        float depth = t.localPosition.z;
                        t.localPosition = (arrangement == Arrangement.Horizontal) ?
                            new Vector3(cellWidth * x, -cellHeight * y, depth) :
                            new Vector3(cellWidth * y, -cellHeight * x, depth);

                        x++;
                    }
                }
            }

            // Once the children have moved, the scrollbars of an enclosing UIDraggablePanel are
            // refreshed for the new extent.
            UIDraggablePanel panel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
            if (panel != null)
            {
                panel.UpdateScrollbars(true);
            }
        }
    }
    static public int SortByName(Transform a, Transform b)
    {
        return string.Compare(a.name, b.name);
    }
    void Start()
    {
        mStarted = true;
        // The grid is marked started first, so this Reposition lays out immediately instead of
        // deferring.
        Reposition();
    }
	
    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}
