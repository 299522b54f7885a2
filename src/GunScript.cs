/*
 * Each shot spawns a bullet at the target transform moving along the start-to-target direction,
 * pushes the body back, and shows the sprite for a quarter second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GunScript : MonoBehaviour
{
    //NOTE : Just public, re khoi vao inspect de xu ly
    public GameObject bullet;
    public Transform start;
    public Transform target;
    public Rigidbody2D rg2d;
    public float powerShootIntro;
    public CreateObjectPooling effectHit;
    public SpriteRenderer sprRenderer;

    void Start()
    {
        sprRenderer.enabled = false;
    }

    public void Fire()
    {
        SoundAndMusicPower.Instance.PlayClipGunmachine();

        sprRenderer.enabled = true;

        //Auto create bullet and push him
        Vector3 TarDir = target.position - start.position;

        GameObject m_bullet = Instantiate(bullet, target.position, Quaternion.identity);
        m_bullet.GetComponent<BulletScript>().SETUP(TarDir.normalized, effectHit, false);

        // The push runs opposite the shot; with start at (0,0) and target at (1,0), a force of
        // powerShootIntro goes toward negative x.
        rg2d.AddForce((powerShootIntro * -TarDir.normalized));
        StartCoroutine(delayFire());
    }

    IEnumerator delayFire()
    {
        yield return new WaitForSeconds(0.25f);
        sprRenderer.enabled = false;
    }
}
