/*
 * Streams an endless map by reusing pooled map parts from Parts, positioned 80 units apart along
 * x. Start places the first part 20 units right of this object and queues a second part. Each
 * frame Update checks whether the camera has moved more than 20 units past the current part; if
 * so, it activates the queued part and makes it current. It then picks and places the part after
 * it. curIndex and indexLate record the two latest picks, so NextIndex never repeats either.
 */
using UnityEngine;

public class AutoCreateMapEndless : MonoBehaviour {

    public Transform transCamera;
    public GameObject[] Parts;
    private Transform curTransform;
    private Transform nextTransform;

    private int curIndex;
    private int indexLate;
    public Vector3 pos;

    /// <summary>
    /// Spacing along x between consecutive parts.
    /// </summary>
    float rangeMove = 80;

	// Use this for initialization
	void Start () {
        
        this.curIndex = 0;
        this.pos = transform.position;
        pos.x += 20;
        curTransform = Parts[this.curIndex].transform;
        // Only the first part is activated here; the queued part stays as it was until Update
        // reaches it.
        curTransform.transform.position = this.pos;
        curTransform.gameObject.SetActive(true);
        int nextNum =  NextIndex();
        nextTransform = Parts[nextNum].transform;
        pos.x += rangeMove;
        nextTransform.position = this.pos;
        // Both indices start at 0, so the first NextIndex call in Update rejects index 0 as well
        // as the queued index.
        indexLate = this.curIndex;
        this.curIndex = nextNum;
        
	}
	
	// Update is called once per frame
	void Update () {
        
        if (transCamera.position.x - curTransform.position.x > 20)
        {
            curTransform.SendMessage("StartCheck");
            nextTransform.gameObject.SetActive(true);
            // The queued part becomes current before the next one is chosen, so the new pick is
            // placed a further 80 units ahead of it.
            nextTransform.SendMessage("CreateSticmans");
            curTransform = nextTransform;
            int nextNum = NextIndex();
            nextTransform = Parts[nextNum].transform;
            pos.x += rangeMove;
            nextTransform.position = pos;
            indexLate = this.curIndex;
            this.curIndex = nextNum;
        }
	}

    public int NextIndex()
    {
        // Random.Range with integers excludes the upper bound, so this yields 0 to Parts.Length -
        // 1.
        int nextNum = Random.Range(1, Parts.Length + 1) - 1;
        if (nextNum != this.curIndex && nextNum!= indexLate)
        {
            return nextNum;
        }
        else
        {
            // Retries until a draw differs from both recorded indices, which requires Parts to
            // hold at least three entries.
            return NextIndex();
        }
    }
}
