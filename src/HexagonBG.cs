using UnityEngine;

public class HexagonBG : MonoBehaviour
{
    //NOTE : Just public, re khoi vao inspect de xu ly
    [Header("If Movement")]
    public bool move;
    public float moveSpeed;
    private float timer;


    private Transform transCamera;
    private float rangeX;

    private void Awake()
    {
        //The transform camera
        transCamera = Camera.main.transform;

        // Random.Range with ints excludes 10, so 1..4 of 1..9 removes the child (4 in 9 chance).
        int RandomInt = Random.Range(1, 10);
        if (RandomInt < 5)
        {
            Destroy(transform.GetChild(0).gameObject);
        }
        else
        {
            // Otherwise the child is shifted right by 1 to 3.3 and up by -0.8 to 2.2.
            transform.GetChild(0).position += new Vector3(Random.Range(1f, 3.3f), Random.Range(-0.8f, 2.2f), 0);
        }
    }

    private void Start()
    {
        rangeX = Logic.xWidth / 2;
    }

    //If not static background moving with speed random
    private void Update()
    {
        if (!move)
        {
            return;
        }

        // Speed scales with the car's velocity, so the tile drifts relative to how fast the car
        // moves.
        transform.position += Vector3.right * Time.deltaTime * moveSpeed * WheelJointCarMovement.velocity;
    }

    //Late Update to optimization
    private void LateUpdate()
    {
        // Counts time only while the tile is more than half a screen width behind the camera.
        if (transCamera.position.x - transform.position.x > rangeX)
        {
            // The timer keeps its value if the tile comes back into range, so it is not reset
            // there.
            timer += Time.deltaTime;
            if (timer > 2f)
            {
                gameObject.SetActive(false);
                timer = 0f;
            }
        }
    }
}
