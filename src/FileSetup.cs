using UnityEngine;

public class FileSetup : MonoBehaviour {

    // Puts every sprite of this stickman on the sorting layer.
    public string _Layer
    {
        set
        {
            foreach (var spr in GetComponentsInChildren<SpriteRenderer>(true))
                spr.sortingLayerName = value;
        }
    }
}
