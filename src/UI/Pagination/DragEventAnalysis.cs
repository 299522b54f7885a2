/*
 * Sorts a pointer drag into horizontal, vertical or neither by comparing the absolute x and y of
 * its delta.
 */
using UI.Pagination;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace UI.Pagination
{
    public class DragEventAnalysis
    {
        public enum eDragPlane
        {
            Horizontal = 0,
            Vertical = 1,
            None = 2
        }

        PointerEventData data;

        public DragEventAnalysis(PointerEventData data)
        {
            this.data = data;
        }

        public eDragPlane DragPlane
        {
            get
            {
                // A delta of (5, -8) gives Vertical. Equal magnitudes, including a zero delta,
                // give None.
                if (System.Math.Abs(data.delta.x) > System.Math.Abs(data.delta.y))
                    return eDragPlane.Horizontal;
                else if (System.Math.Abs(data.delta.y) > System.Math.Abs(data.delta.x))
                    return eDragPlane.Vertical;
                return eDragPlane.None;
            }
        }
    }
}
