/*
 * Plays the attached particle system on each enable and deactivates the object once the system's
 * duration has counted down.
 */
using UnityEngine;

public class HitControl : MonoBehaviour {
	ParticleSystem pars;
	bool isPlay;
	float timer;
	float timerMax;
	void OnEnable()
	{
		// The component and its duration are looked up only on the first enable.
		if (pars == null) 
		{
			pars = this.GetComponent<ParticleSystem> ();
			timerMax = pars.duration;
			timer = timerMax;
		}

		if (pars) 
		{
			pars.Play ();
			isPlay = true;
		}
	}
	void OnDisable()
	{
		pars.Clear ();
		timer = timerMax;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isPlay)
			return;
		timer -= Time.deltaTime;
		if(timer < 0)
		{
			gameObject.SetActive (false);
			isPlay = false;
		}
	}
}
