using UnityEngine;

public class SoundAndMusicPower : MonoBehaviour {

    public static SoundAndMusicPower Instance;
    public AudioSource bgMusic;
    public AudioSource sound;
    public AudioClip clipBazooka, clipTankShot, clipGunmachine, clipStar;

    void Awake()
    {
        Instance = this;
    }

    public void PlayClipBazooka()
    {
        sound.PlayOneShot(clipBazooka);
    }

    public void PlayClipTankShot()
    {
        sound.PlayOneShot(clipTankShot);
    }

    public void PlayClipGunmachine()
    {
        sound.PlayOneShot(clipGunmachine);
    }

    public void playClipStar()
    {
        sound.PlayOneShot(clipStar);
    }

    public void StopBgMusic()
    {
        bgMusic.Stop();
    }
}
