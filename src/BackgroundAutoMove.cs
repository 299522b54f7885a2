/*
 * Scrolls two background layers toward a point kept a fixed distance ahead of the camera. The
 * layers move at speeds scaled by the car's velocity. A layer that comes within 5 units of the
 * camera jumps 100 units forward along x.
 */
using UnityEngine;

public class BackgroundAutoMove : MonoBehaviour {

    Transform transCam;

    [SerializeField]
    Transform bgA;
    [SerializeField]
    Transform bgB;
    public float smootherA;
    public float smootherB;
    float xWidth;
    void Awake()
    {
        transCam = Camera.main.transform;
        // Detached so the layers keep their world positions when this object moves each
        // LateUpdate.
        bgA.transform.SetParent(null);
        bgB.transform.SetParent(null);
    }
    void Start()
    {
        xWidth = Logic.xWidth + 100;
    }

    void Update()
    {

        if (Logic.isIdle)
            return;
        if (MoveBG(bgA, smootherA))
        {
            bgA.position += new Vector3(100,0,0);
        }
        if (MoveBG(bgB, smootherB))
        {
            bgB.position += new Vector3(100, 0, 0);
        }
    }
    void LateUpdate()
    {
        Vector3 pos = transCam.position;
        pos.z = 0;
        // Keeps this target point xWidth, which is Logic.xWidth plus 100, ahead of the camera.
        pos.x += xWidth;
        transform.position = pos;
    }

    public bool MoveBG(Transform bg, float smoother)
    {
        
        // The lerp factor grows with car velocity and each layer's smoother, so faster driving
        // pulls the layers toward the target faster.
        bg.position = Vector3.Lerp(bg.position, transform.position, WheelJointCarMovement.velocity * smoother * Time.deltaTime);

        if (Vector3.Distance(bg.position, transCam.position) < 5)
        {
            
            return true;
        }
        else
        {
            return false;
        }
    }
}
