/*
 * Moves a projectile in a straight line until it hits something, leaves the camera trigger, or
 * four seconds pass. On a collision it spawns the impact effect from the pool given to SETUP, and
 * plays a shot sound when isPlay is set. It then destroys itself.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour {

    [SerializeField]
    Rigidbody2D rg2d;
    public Vector2 direction;
    public float moveSpeed = 1000;
    CreateObjectPooling EffectCollision;
    [HideInInspector]
    public bool isPlay = true;
    // Use this for initialization
    void Start () {
        // The speed applied in Update is this value, not the field initializer.
        moveSpeed = 100;
        
        Destroy(gameObject, 4);
    }

    public void SETUP(Vector3 dir, CreateObjectPooling effect, bool _isPlay)
    {
        isPlay = _isPlay;
        direction = dir;
        EffectCollision = effect;
        // Converts direction to degrees; subtracting 90 points the sprite's up axis along it, e.g.
        // direction (1,0) gives angle 0 and rotation -90.
        float angle = Mathf.Atan2(direction.y, direction.x) * 180/Mathf.PI;
        transform.rotation = Quaternion.Euler(0f, 0f, angle - 90);
        
    }

    void Update () {
        // Reassigned every frame so the bullet holds a constant velocity.
        rg2d.velocity = direction*moveSpeed;
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if(coll.tag == "TRIGGERCAMERA")
        {
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (isPlay)
        {
            SoundAndMusicPower.Instance.PlayClipTankShot();
        }
        ContactPoint2D[] points = coll.contacts;
        Vector2 pos = Vector2.zero;
        // Uses the first contact point when one exists, otherwise the position of the object hit.
        if(points.Length >= 1)
        {
            pos = points[0].point;
        }
        else
        {
            pos = coll.transform.position;
        }
        EffectCollision._ChooseEffect(pos);
        Destroy(gameObject);
    }
}
