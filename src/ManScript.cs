using UnityEngine;

/// <summary>
/// Holds the joint that attaches the man, set in the inspector.
/// </summary>
public class ManScript : MonoBehaviour
{
    //NOTE : Just public, re khoi vao inspect de xu ly
    public FixedJoint2D fixJoint2D;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
