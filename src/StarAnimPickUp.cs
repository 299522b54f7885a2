/*
 * Plays the star pickup sound and restarts its animation from the beginning.
 */
using UnityEngine;

public class StarAnimPickUp : MonoBehaviour {
    [SerializeField]
    private Animator anim;

    public void showStar() {
        SoundAndMusicPower.Instance.playClipStar();
        gameObject.SetActive(true);
        anim.enabled = true;
        // Rebind resets the animator so the animation replays from its start.
        anim.Rebind();
    }

    public void OnShowStar() {
        anim.enabled = false;
    }
}
