/*
 * Drives the two vehicle weapons and their shared parts through a built level: machine gun,
 * bazooka, bullet hits and lifetime, the cooldown button, and the car's dust puffs. Level selects
 * a vehicle by index before building. Fire presses the cooldown button and steps a frame, and it
 * is how every test here fires a shot. Timings are checked by running the engine to just before
 * and just after each expected threshold.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponsTests : GameTest
{
    /// <summary>
    /// Logic.VehicleIndex must be set before BuildLevel. Here index 0 yields the car with the
    /// machine gun and index 1 the tank with the bazooka.
    /// </summary>
    static GameObject Level(int vehicle)
    {
        Logic.VehicleIndex = vehicle;
        Scenes.BuildLevel();
        Engine.Step();
        return Find<VehiclesManager>().current;
    }

    static void Fire()
    {
        // The extra frame lets the shot's first effects happen before the caller asserts.
        Find<CooldownButton>().btn.Press();
        Engine.Step();
    }

    [Fact]
    public void MachineGunFiresBothGunsAQuarterSecondApart()
    {
        var car = Level(0);
        var guns = car.GetComponent<GunMachineControl>().gunsScript;
        Fire();
        Assert.Equal(1, Count<BulletScript>());
        Assert.Equal(new[] { "machine gun" }, AudioSource.played);
        Assert.True(guns[0].sprRenderer.enabled);
        // Each gun shot pushes the car back one unit along x: (-1,0) after the first and (-2,0)
        // after the second.
        Assert.Equal(new Vector2(-1, 0), car.GetComponent<Rigidbody2D>().velocity);
        Engine.Step();
        var bullet = Find<BulletScript>();
        // The bullet's velocity of 100 along x is checked only after a further frame. The bullet
        // is turned -90 degrees to point along that velocity.
        Assert.Equal(new Vector2(100, 0), bullet.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(-90, bullet.transform.rotation.eulerAngles.z, 3);
        // At 0.2 s the second gun has not fired, and by 0.3 s it has. The gap therefore falls
        // between the two, and by then the first gun's flash has ended.
        Engine.Run(0.2f);
        Assert.Equal(1, Count<BulletScript>());
        Engine.Run(0.1f);
        Assert.Equal(2, Count<BulletScript>());
        Assert.Equal(2, AudioSource.played.Count);
        Assert.False(guns[0].sprRenderer.enabled);
        Assert.Equal(new Vector2(-2, 0), car.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void BazookaFiresOneRocketAndItsHitSounds()
    {
        var tank = Level(1);
        var bazooka = tank.GetComponent<BazookaScript>();
        var muzzle = tank.transform.GetChild(2).GetComponent<ParticleSystem>();
        Fire();
        Assert.Equal(new[] { "bazooka" }, AudioSource.played);
        Assert.True(muzzle.isPlaying);
        Assert.Equal(bazooka.target.position, muzzle.transform.position);
        // Recoil is 200 times 0.02 along the normalized (2,1), reversed: 4 times (0.894, 0.447)
        // gives about (-3.58, -1.79).
        Assert.Equal(-200 * 0.02f * new Vector3(2, 1).normalized, (Vector3)bazooka.rg2d.velocity);
        Engine.Run(0.3f);
        Assert.False(muzzle.isPlaying);
        Assert.Equal(1, Count<BulletScript>());
        // A collision reporting the tank's transform plays the tank hit sound.
        Find<BulletScript>().SendMessage("OnCollisionEnter2D", new Collision2D { transform = tank.transform });
        Assert.Equal("tank shot", AudioSource.played.Last());
    }

    [Fact]
    public void BulletHitPutsAPooledEffectAndEnds()
    {
        Level(0);
        Fire();
        var bullet = Find<BulletScript>();
        // This hit carries a contact point and no transform. The effect goes to that point and,
        // unlike the tank case, no hit sound plays.
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D { contacts = new[] { new ContactPoint2D { point = new Vector2(5, 5) } } });
        Engine.Step();
        Assert.False(bullet);
        Assert.DoesNotContain("tank shot", AudioSource.played);
        var hit = Find<HitControl>();
        Assert.Equal(new Vector3(5, 5), hit.transform.position);
        Assert.True(hit.GetComponent<ParticleSystem>().isPlaying);
        // Within 0.5 s the effect disables itself. The next hit then reactivates that same object
        // rather than a new one.
        Engine.Run(0.5f);
        Assert.False(hit.gameObject.activeSelf);
        var other = new GameObject("Rock").transform;
        other.position = new Vector3(7, 0);
        // This is the machine gun's second bullet. With no contacts given, the effect moves to the
        // hit object's position, (7,0).
        Find<BulletScript>().SendMessage("OnCollisionEnter2D", new Collision2D { transform = other });
        Assert.True(hit.gameObject.activeSelf);
        Assert.Equal(other.position, hit.transform.position);
    }

    [Fact]
    public void BulletEndsLeavingTheCameraOrAfterFourSeconds()
    {
        Level(0);
        Fire();
        var first = Find<BulletScript>();
        var coll = new GameObject("Ground").AddComponent<BoxCollider2D>();
        // Leaving an untagged collider keeps the bullet; only leaving a collider tagged
        // TRIGGERCAMERA removes it.
        first.SendMessage("OnTriggerExit2D", coll);
        Engine.Step();
        Assert.True(first);
        coll.tag = "TRIGGERCAMERA";
        first.SendMessage("OnTriggerExit2D", coll);
        Engine.Step();
        Assert.False(first);
        // The second bullet spawned about 0.25 s after the shot. It is still present at an age of
        // about 3.75 s and gone at about 4.05 s.
        Engine.Run(0.3f);
        var second = Find<BulletScript>();
        Engine.Run(3.7f);
        Assert.True(second);
        Engine.Run(0.3f);
        Assert.False(second);
    }

    [Fact]
    public void CooldownBlocksFireUntilItRunsOut()
    {
        Level(0);
        var cooldown = Find<CooldownButton>();
        Fire();
        Assert.False(cooldown.btn.enabled);
        Assert.True(cooldown.imgFill.enabled);
        Engine.Run(0.5f);
        // Half a second in, the fill is about three quarters, and 1.5 s later the button is back.
        // That fits a fill running down over about two seconds.
        Assert.InRange(cooldown.imgFill.fillAmount, 0.73f, 0.76f);
        // This press is blocked. The count reaches 2 only because the machine gun's delayed second
        // bullet has spawned by now.
        Fire();
        Assert.Equal(2, Count<BulletScript>());
        Engine.Run(1.5f);
        Assert.True(cooldown.btn.enabled);
        Assert.False(cooldown.imgFill.enabled);
        Fire();
        Assert.Equal(3, Count<BulletScript>());
    }

    [Fact]
    public void DustPuffsEveryDelayUntilStopped()
    {
        var car = Level(0);
        var dust = car.GetComponent<DustCarManager>();
        // Play is called a second time 0.3 s later, and after 0.55 s in total the test still
        // expects a single puff at the car's position.
        dust.Play();
        Engine.Run(0.3f);
        dust.Play();
        Engine.Run(0.25f);
        Assert.Equal(1, Count<HitControl>());
        Assert.Equal(car.transform.position, Find<HitControl>().transform.position);
        // One second after Stop, no puffs remain.
        dust.Stop();
        Engine.Run(1);
        Assert.Equal(0, Count<HitControl>());
    }
}
