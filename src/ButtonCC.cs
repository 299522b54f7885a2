/*
 * Resumes the game through Logic.UNPAUSE when clicked.
 */
using UnityEngine;

public class ButtonCC : MonoBehaviour {

    public void OnClick() {
        Logic.UNPAUSE();
    }
}
