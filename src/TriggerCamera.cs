/*
 * Sizes a 2D trigger box to the visible camera width and manages the ProCamera2D follow targets.
 * In Awake it can set the camera size from a saved value, then derives a width from the main
 * camera's orthographic size and aspect. It widens the trigger by 20%, publishes that width to
 * Logic.xWidth and shifts the spawn transforms right by half of it. The remaining methods add or
 * remove camera targets and switch between editor and normal follow.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;

public class TriggerCamera : MonoBehaviour
{

    public ProCamera2D proCam;
    public BoxCollider2D collTrigger;

    public float sizeNormal;

    public Transform[] transSpawn;
    public bool updateSizeCam;

    void Awake()
    {
        if (updateSizeCam)
        {
            // The saved value plus 3; the default of 2 gives a size of 5.
            sizeNormal = PlayerPrefs.GetFloat("SIZE_CAM_II", 2f) + 3f;
            proCam.UpdateScreenSize(sizeNormal, 0.0f);
        }

         float aspect = Camera.main.aspect;
         float orthoSize = Camera.main.orthographicSize;
         float w;
         // Example: an orthographic size of 5 gives h 11; at aspect 1.78, w is 18.7 and the
         // trigger width is 22.44.
         float h = orthoSize * 2.2f;
         if (aspect >= 1.7f)
         {
             //16:9
             Debug.Log("16:9");
             w = h * 1.7f;
         }
         else if (aspect >= 1.5f)
         {
             //3:2
             Debug.Log("3:2");
             w = h * 1.5f;
         }
         else
         {
             //4:3
             Debug.Log("4:3");
             w = h * 1.3333334f;
         }

         collTrigger.offset = new Vector2(2f, 0f);
         collTrigger.size = new Vector2(w * 1.2f, h);

         Logic.xWidth = w * 1.2f;
         // Only entries 0 and 1 are moved, so a non-empty array needs at least two.
         if (transSpawn.Length > 0)
         {
             transSpawn[0].position += new Vector3(w * 1.2f / 2f, 0f, 0f);
             transSpawn[1].position += new Vector3(w * 1.2f / 2f, 0f, 0f);
         }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
    }

    void OnTriggerExit2D(Collider2D coll)
    {
    }

    public void addNewTarget(Transform target)
    {
        proCam.AddCameraTarget(target, 1f, 1f, 0.25f, new Vector2(2f, -0.5f));
    }

    public void removeTarget(Transform target)
    {
        proCam.RemoveCameraTarget(target, 0.2f);
    }

    public void AddNewTargetEditorMode(Transform target)
    {
        proCam.AddCameraTarget(target, 1f, 1f, 0.25f, new Vector2(0, 0));
        // Editor mode follows the target with no offset and eases the size back to sizeNormal over
        // 0.25 s.
        proCam.UpdateScreenSize(sizeNormal, 0.25f);
    }

    public void RemoveAllTarget()
    {
        proCam.RemoveAllCameraTargets();
    }

    public void OnExitEditorMode(Transform target)
    {
        // Clearing first leaves the given target as the only one followed, with the normal offset.
        RemoveAllTarget();
        addNewTarget(target);
        proCam.UpdateScreenSize(sizeNormal, 0.25f);
    }
}
