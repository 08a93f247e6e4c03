/*
 * Checks scenery behaviour in level1 and movimiento through GameTest helpers. Touch and
 * Engine.Leave start and end contact between named objects, Engine.Hold, Release and Press drive
 * keys, Engine.Run and Engine.Frame advance simulated time, and Bool reads a named flag from an
 * object. Each test then asserts transforms, component states, materials or colours. Many checks
 * use paired time steps on either side of a delay, so a change is proven both not yet happened and
 * already happened.
 */
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
    [Fact]
    public void Turret_aims_rises_and_shoots_while_the_player_stands_inside()
    {
        Play("level1");
        Touch("player", "turret");
        // Contact raises the turret at once, and after 1.1 s a bullet clone exists and the cannon
        // reads 180 degrees about y.
        Assert.True(Bool("turret", "subir"));
        Engine.Run(1.1f);
        Assert.NotNull(Find("bullet(Clone)"));
        Assert.Equal(180f, Find("cannon").transform.rotation.eulerAngles.y, 1);

        // Holding C for a second lowers the turret, and releasing it raises the turret again one
        // frame later while the player is still inside.
        Engine.Hold(KeyCode.C);
        Engine.Run(1f);
        Assert.True(Bool("turret", "bajar"));
        Engine.Release(KeyCode.C);
        Engine.Frame();
        Assert.True(Bool("turret", "subir"));

        // Leaving the turret lowers it and stops its audio.
        Engine.Leave(Find("player"), Find("turret"));
        Assert.True(Bool("turret", "bajar"));
        Assert.False(Find("turret").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Laser_trap_switches_on_after_its_offset_then_toggles()
    {
        Load("level1");
        // Steps of 0.85 s and then 0.95 s bracket the trap's start offset: the particles, line
        // renderer and full-volume audio appear only after the second step.
        Engine.Run(0.85f);
        Assert.Null(Find("laserParticles1"));
        Engine.Run(0.1f);
        Assert.NotNull(Find("laserParticles1"));
        Assert.True(Find("laser1").GetComponent<LineRenderer>().enabled);
        Assert.Equal((true, 1f), (Find("laserTrap").GetComponent<AudioSource>().enabled, Find("laserTrap").GetComponent<AudioSource>().volume));
        // One more second toggles the trap off: the particles are gone, the collider is disabled
        // and the volume drops to 0.
        Engine.Run(1f);
        Assert.Null(Find("laserParticles1"));
        Assert.False(Find("laserTrap").GetComponent<BoxCollider>().enabled);
        Assert.Equal(0f, Find("laserTrap").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void Each_pad_sends_the_player_to_the_other_pads_exit()
    {
        Play("level1");
        // Each pad moves the player to the other pad's exit, so x flips between 10 and -10 while y
        // and z stay at 0 and 2.
        Touch("player", "padA");
        Assert.Equal("(10, 0, 2)", Find("player").transform.position.ToString());
        Touch("player", "padB");
        Assert.Equal("(-10, 0, 2)", Find("player").transform.position.ToString());
    }

    [Fact]
    public void Falls_drop_platforms_destroy_objects_and_reload_the_level()
    {
        Play("level1");
        Rigidbody platform = Find("fallingPlatform").GetComponent<Rigidbody>();
        Touch("player", "fallingPlatform");
        // Steps of 0.36 s and then 0.42 s bracket the drop delay. Gravity is still off at the
        // first; at the second it is on, with x, z and rotation frozen so the platform can fall
        // only along y.
        Engine.Run(0.36f);
        Assert.False(platform.useGravity);
        Engine.Run(0.06f);
        Assert.Equal((true, RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation),
            (platform.useGravity, platform.constraints));

        // The fall zone treats objects differently: the player gets its fall flag set, while
        // crystal1 is destroyed.
        Touch("player", "fallZone");
        Touch("crystal1", "fallZone");
        Engine.Frame();
        Assert.True(Bool("player", "fall"));
        Assert.Null(Find("crystal1"));

        // Each zone must reload the level, which shows as the gameplay object carrying a different
        // GameplayControl instance after one frame.
        foreach (string zone in new[] { "gameOverZone", "resetZone" })
        {
            GameplayControl before = Find("gameplay").GetComponent<GameplayControl>();
            Touch("player", zone);
            Engine.Frame();
            Assert.NotSame(before, Find("gameplay").GetComponent<GameplayControl>());
            Engine.Frame();
        }
    }

    [Fact]
    public void Platforms_doors_and_switches_answer_the_player()
    {
        Play("level1");
        GameObject player = Find("player");
        Touch("player", "movingPlatform");
        // After 0.52 s the player is parented to the moving platform and its On flag is set;
        // leaving clears the parent.
        Engine.Run(0.52f);
        Assert.Equal(("movingPlatform", true), (player.transform.parent.gameObject.name, Bool("movingPlatform", "On")));
        Engine.Leave(player, Find("movingPlatform"));
        Assert.Null(player.transform.parent);

        // door follows presence, opening on contact and closing on leave, while doorL toggles
        // Lbool1 on each separate touch.
        Touch("player", "door");
        Engine.Frame();
        Assert.True(Bool("door", "openclose"));
        Engine.Leave(player, Find("door"));
        Engine.Frame();
        Assert.False(Bool("door", "openclose"));

        Touch("player", "doorL");
        Engine.Frame();
        Assert.True(Bool("doorL", "Lbool1"));
        Touch("player", "doorL");
        Engine.Frame();
        Assert.False(Bool("doorL", "Lbool1"));

        // opc enables both gear animators only while the player is in contact.
        Touch("player", "opc");
        Assert.True(Find("gear1").GetComponent<Animator>().enabled && Find("gear2").GetComponent<Animator>().enabled);
        Engine.Leave(player, Find("opc"));
        Assert.False(Find("gear1").GetComponent<Animator>().enabled || Find("gear2").GetComponent<Animator>().enabled);

        Touch("player", "trapActivator");
        Assert.True(Bool("trap", "activar"));
        Touch("player", "labSwitch");
        Assert.Equal("(270, 90, 0)", Find("lab").transform.localRotation.eulerAngles.ToString());
    }

    [Fact]
    public void Scenery_spins_bobs_moves_and_blinks()
    {
        Load("level1");
        // After 0.9 s, the expected values are fixed angles, a skybox _Rotation of 1.2 times
        // Time.time, a sine bob around height 2, and a camera z of 10 - 10 * 1/25 = 9.6.
        Engine.Run(0.9f);
        Assert.Equal(310f, Find("planet").transform.rotation.eulerAngles.z, 1);
        Assert.Equal(50f, Find("teleportRing").transform.rotation.eulerAngles.y, 1);
        Assert.Equal(Time.time * 1.2f, RenderSettings.skybox.GetFloat("_Rotation"), 3);
        Assert.Equal(2 + Mathf.Sin(Time.time * 2), Find("bobber").transform.position.y, 3);
        Assert.Equal(10 - 10 * 1f / 25, Find("cameraMover").transform.position.z, 2);
        Assert.Equal("(3, 1, 0)", Find("wallLaser").GetComponent<LineRenderer>().GetPosition(1).ToString());

        // parpa1 turns the blinker red at once, yellow by 0.42 s, and red again by 0.82 s.
        Click("blinker", "parpa1");
        Assert.Equal(Color.red, Find("blinker").GetComponent<Renderer>().material.color);
        Engine.Run(0.42f);
        Assert.Equal(Color.yellow, Find("blinker").GetComponent<Renderer>().material.color);
        Engine.Run(0.4f);
        Assert.Equal(Color.red, Find("blinker").GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void Player_moves_jumps_and_crouches()
    {
        Load("movimiento");
        GameObject player = Find("player");
        // Holding UpArrow for 1 s must leave the player at z 5, to within two decimals.
        Engine.Hold(KeyCode.UpArrow);
        Engine.Run(1f);
        Engine.Release(KeyCode.UpArrow);
        Assert.Equal(5f, player.transform.position.z, 2);

        // Space starts jump_inPlace immediately, and the animator is back in idle 0.8 s later.
        Engine.Press(KeyCode.Space);
        Assert.True(player.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("jump_inPlace"));
        Engine.Run(0.8f);
        Assert.True(player.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("idle"));

        // agachado follows the C key one frame after each hold and each release.
        Engine.Hold(KeyCode.C);
        Engine.Frame();
        Assert.True(player.GetComponent<mMovement>().agachado);
        Engine.Release(KeyCode.C);
        Engine.Frame();
        Assert.False(player.GetComponent<mMovement>().agachado);
    }
}
