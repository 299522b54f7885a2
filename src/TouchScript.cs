/*
 * Clicking the sprite passes this object to EditorControl, and OnSelected moves the wheel joint's
 * anchor to this object's position in the joint's local space.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour
{
    SpriteRenderer spr;
    public WheelJoint2D wheelJoint2d;

    // Use this for initialization
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    void OnMouseDown()
    {
        EditorControl.Instance.OnSelected(this);
    }

    public void OnSelected()
    {
        wheelJoint2d.anchor = wheelJoint2d.transform.InverseTransformPoint(transform.position);
    }
}
