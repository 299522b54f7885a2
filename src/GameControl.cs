using UnityEngine;

public class GameControl : MonoBehaviour {

    public static GameControl Instance;
    public TriggerCamera triggerCamera;
    public GameObject buttonsUI, buttonsControl;

    void Awake()
    {
        Instance = this;
    }

    public void ActiveEditorMode(Transform vehicle)
    {
        triggerCamera.RemoveAllTarget();
        triggerCamera.AddNewTargetEditorMode(vehicle);
    }

    public void HideButtonsUI()
    {
        buttonsUI.SetActive(false);
    }

    public void HideButtonsControl()
    {
        buttonsControl.SetActive(false);
    }

    public void ShowButtonsUI()
    {
        buttonsUI.SetActive(true);
    }

    public void ShowButtonsControl()
    {
        buttonsControl.SetActive(true);
    }
}
