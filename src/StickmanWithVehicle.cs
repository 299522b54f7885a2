/*
 * Keeps a stickman at a fixed offset from its parent. Its animator and the parent's first two
 * wheel joints are switched on only while it is inside a collider tagged TRIGGERCAMERA.
 */
using UnityEngine;

public class StickmanWithVehicle : MonoBehaviour
{
    private bool move = false;

    [SerializeField]
    private Animator anim;
    WheelJoint2D[] joint2D;
    public Transform parent;
    private Vector3 range;

    void Start()
    {
        // The parent must have at least two WheelJoint2D components, because the first two are
        // read by index.
        joint2D = parent.GetComponents<WheelJoint2D>();
        move = false;
        if (anim)
            anim.enabled = false;
        if (joint2D[0])
            joint2D[0].enabled = false;
        if (joint2D[1])
            joint2D[1].enabled = false;
        // The offset is taken once here and reapplied every LateUpdate.
        range = transform.position - parent.position;
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        // The move flag makes the enabling run once on entry instead of on every stay frame.
        if (move)
            return;

        if (coll.tag == "TRIGGERCAMERA")
        {
            move = true;
            if(anim)
                anim.enabled = true;
            if (joint2D[0])
                joint2D[0].enabled = true;
            if (joint2D[1])
                joint2D[1].enabled = true;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (!move)
            return;

        if (coll.tag == "TRIGGERCAMERA")
        {
            move = false;
            if (anim)
                anim.enabled = false;
            if (joint2D[0])
                joint2D[0].enabled = false;
            if (joint2D[1])
                joint2D[1].enabled = false;
        }
    }

    void LateUpdate()
    {
        // Following stops once the parent has been destroyed.
        if (parent == null) return;
        transform.position = parent.position + range;
    }
}
