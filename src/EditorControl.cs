/*
 * Switches a vehicle between a frozen edit state and live physics, and lets the player drag a
 * selected TouchScript with the mouse. Awake pairs each WheelJoint2D on VehicleEditor with the
 * wheels entry at the same index. Start detaches this object and, a second later, passes
 * VehicleEditor to GameControl. After OnSelected, Update moves this object and the piece to the
 * cursor until release, then notifies and drops the piece.
 */
using UnityEngine;
using System.Collections;

public class EditorControl : MonoBehaviour {

	public static EditorControl Instance;
    [HideInInspector]public TouchScript touchFocus;
	LayerMask maskGround;
    public bool selected;

	public Rigidbody2D[] rg2ds;
	public Transform VehicleEditor;
	public Collider2D[] BoxColls;
    public TouchScript[] wheels;

	public void ToEditorMode()
	{
		foreach (var item in rg2ds)
		{
			item.isKinematic = true;	
		}

		// Lifts the vehicle 5 units per call, so pressing Space twice raises it 10.
		VehicleEditor.transform.position += new Vector3 (0, 5, 0);

        foreach (var coll in BoxColls)
		{
            coll.enabled = false;
        }
	}
	public void ExitEditorMode()
	{
		foreach (var item in rg2ds)
		{
			item.isKinematic = false;
		}

        foreach (var coll in BoxColls)
        {
            coll.enabled = true;
        }
    }

    void Awake()
	{
		if (Instance == null)
			Instance = this;


        var joints = VehicleEditor.GetComponents<WheelJoint2D>();
        for (int i = 0; i < joints.Length; i++)
        {
            // The wheels array must be at least as long as the joint array, or this indexing
            // throws.
            wheels[i].wheelJoint2d = joints[i];
        }
	}

	void Start()
	{
		transform.parent = null;
		StartCoroutine (delayActiveEditorMode ());
	}
	IEnumerator delayActiveEditorMode()
	{
		// A realtime wait still elapses while Time.timeScale is zero.
		yield return new WaitForSecondsRealtime (1f);
		GameControl.Instance.ActiveEditorMode (VehicleEditor);
    }
    public void OnSelected(TouchScript touch)
    {
        touchFocus = touch;
		selected = true;
    }
	void OnTriggerStay2D(Collider2D coll)
	{
		if (coll.tag == "hit_editor") 
		{	
		}
	}
	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.tag == "hit_editor") 
		{
		}
	}
	void Update()
	{
        if (selected)
        {
            if (Input.GetMouseButton(0))
            {
                Vector3 vect = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                vect.z = 0;
                transform.position = vect;
                touchFocus.transform.position = vect;
            }
            if (Input.GetMouseButtonUp(0))
            {
                selected = false;
                touchFocus.OnSelected();
                touchFocus = null;
            }
        }

		if(Input.GetKeyDown(KeyCode.Space))
		{
			ToEditorMode ();
		}
	}
}
