using UnityEngine;

public class WheelJointCarMovement : MonoBehaviour {

    // The car's speed, read by the backgrounds.
    public static float velocity;
    Rigidbody2D rg2d;

    void Awake()
    {
        rg2d = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        velocity = rg2d.velocity.magnitude;
    }
}
