using UnityEngine;

public class StartManager : MonoBehaviour {

    public static StartManager Instance;
    public bool inLevel;
    public GameObject buttonsOptions;

    void Awake()
    {
        Instance = this;
    }

    public void ShowButtonsOptions(bool show)
    {
        buttonsOptions.SetActive(show);
    }
}
