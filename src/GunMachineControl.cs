/*
 * Fires a staggered two-gun volley on each Jump2 press: gun zero at once, gun one a quarter second
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using CnControls;
using UnityEngine;

public class GunMachineControl : MonoBehaviour
{
    //NOTE : Just public, re khoi vao inspect de xu ly
    public GunScript[] gunsScript;

    private void Update()
    {
        if (CnInputManager.GetButtonDown("Jump2"))
        {
            Fire();
        }
    }


    public void Fire()
    {
        gunsScript[0].Fire();
        StartCoroutine(delayFire());
    }

    /// <summary>
    /// Each press starts its own coroutine, so quick presses queue overlapping second shots.
    /// </summary>
    IEnumerator delayFire()
    {
        yield return new WaitForSeconds(0.25f);
        gunsScript[1].Fire();
    }
}
