/*
 * While playing, asks the dustCar pool for an effect at this object's position every timeDelay
 * seconds.
 */
using UnityEngine;

public class DustCarManager : MonoBehaviour {

    [SerializeField]float timeDelay;
    public bool isPlay;
    float timer;
    public CreateObjectPooling dustCar;
    public void Play()
    {
        if (isPlay == true)
            return;

        isPlay = true;
        timer = 0;
    }
    public void Stop()
    {
        isPlay = false;
    }

    void Update()
    {
        if (!isPlay)
            return;

        timer += Time.deltaTime;
        if(timer > timeDelay)
        {
            // Resetting to zero discards any overshoot past timeDelay.
            timer = 0;
            dustCar._ChooseEffect(transform.position);
        }
    }
}
