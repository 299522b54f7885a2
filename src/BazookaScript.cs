/*
 * Fires a bazooka shot. Pressing the "Jump2" input, or calling Fire directly, plays a sound and a
 * muzzle particle burst at target. It spawns a bullet heading from start toward target and pushes
 * rg2d the opposite way as recoil. After 0.25 seconds a coroutine stops and clears the particles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CnControls;

public class BazookaScript : MonoBehaviour {

    public GameObject bullet;
    public Transform target;
    public Transform start;
    public Rigidbody2D rg2d;
    public float powerShootIntro;
    [SerializeField]
    ParticleSystem parS;
    public CreateObjectPooling exploBazooka;

    void Start () {
        if(start == null)
        {
            // Without a start transform, direction is measured from this object.
            start = transform;
        }
        parS.Stop();
        parS.Clear();
        // Unparented so the effect stays in world space rather than following the weapon.
        parS.transform.SetParent(null);
    }

    public void Fire()
    {
        SoundAndMusicPower.Instance.PlayClipBazooka();
        parS.Play();
        parS.transform.position = target.position;
        parS.gameObject.SetActive(true);
        Vector3 direction = target.position - start.position;
        GameObject o = Instantiate(bullet, target.position, Quaternion.identity);
        o.GetComponent<BulletScript>().SETUP(direction.normalized, exploBazooka, true);
        // Recoil: force of powerShootIntro along the reverse of the firing direction.
        rg2d.AddForce(powerShootIntro * -direction.normalized);
        StartCoroutine(delayFire());
    }

    void Update()
    {
        if (CnInputManager.GetButtonDown("Jump2"))
        {
            this.Fire();
        }
    }

    IEnumerator delayFire()
    {
        yield return new WaitForSeconds(0.25f);
        parS.Stop();
        parS.Clear();
    }
}
