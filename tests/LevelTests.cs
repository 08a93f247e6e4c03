/*
 * Plays levels through the engine and checks what is shown and saved: the intro, the HUD,
 * crystals, damage and death, the menus, the lift ending with stars, scene-to-index mapping, the
 * camera and the debug print. Time passes only through Engine.Run and Engine.Frame, so each assert
 * pins what has happened by a given simulated moment.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void Intro_shows_the_chosen_platform_and_loads_its_level()
    {
        Configuracion.actualGame.nivelActual = 6;
        Load("IntroLevels");
        // Index 6 shows platform7, not platform6, and the intro then leads to level8.
        Assert.Equal((false, true), (Find("platform6") != null, Find("platform7") != null));

        Touch("player", "endPiece");
        Assert.Equal("endPiece", Find("player").transform.parent.gameObject.name);
        Assert.False(Find("player").GetComponent<mMovement>().enabled);
        // The next scene loads between 1.4 and 1.6 s after the player reaches the end piece.
        Engine.Run(1.4f);
        Assert.Equal("IntroLevels", Scene);
        Engine.Run(0.2f);
        Assert.Equal("level8", Scene);
    }

    [Fact]
    public void Level_start_runs_the_intro_camera_for_7_s_unless_restarted()
    {
        Load("level2");
        Assert.Null(Find("hud"));
        // With Load's 0.1 s, 6.9 s have passed and the intro still runs; 0.2 s more passes 7 s,
        // and the HUD shows level 2 with the clock at 0:0:0.
        Engine.Run(6.8f);
        Assert.Null(Find("camera"));
        Engine.Run(0.2f);
        Assert.Equal(("2", "0:0:0"), (Text("levelText"), Text("timeText")));
        Engine.Run(1f);
        Assert.Equal("0:0:1", Text("timeText"));

        Click("gameplay", "reiniciarNivel");
        Engine.Run(0.1f);
        // A restart skips the intro: the HUD and main camera are there 0.1 s later, and the intro
        // camera is not.
        Assert.NotNull(Find("hud"));
        Assert.NotNull(Find("camera"));
        Assert.Null(Find("introCamera"));
    }

    [Fact]
    public void Hud_shows_clock_score_and_energy_every_frame()
    {
        GameplayControl control = Play("level1");
        control.time = 3725;
        control.score = 2;
        control.actualamount = 0.5f;
        // One frame lets the HUD read the values set above; 3725 s is 1 h, 2 min and 5 s, shown
        // unpadded as 1:2:5, and energy 0.5 fills half the bar.
        Engine.Frame();
        Assert.Equal(("1:2:5", "2", 0.5f), (Text("timeText"), Text("scoreText"), Find("energyBar").GetComponent<Image>().fillAmount));
    }

    [Fact]
    public void A_crystal_adds_a_point_sounds_and_goes()
    {
        GameplayControl control = Play("level1");
        Touch("player", "crystal1");
        Engine.Frame();
        Assert.Equal(1, control.score);
        Assert.Null(Find("crystal1"));
        Assert.True(Find("player").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Hits_take_a_third_of_the_energy_and_the_third_kills()
    {
        GameplayControl control = Play("level1");
        Playerstatus player = Find("player").GetComponent<Playerstatus>();
        Touch("player", "turret");
        Engine.Run(1.1f);
        // After 1.1 s the turret has fired a bullet(Clone); touching it and the laser together
        // costs only one third, leaving energy 2 and a bar of 2/3.
        Touch("player", "bullet(Clone)");
        Touch("player", "movingLaser");
        Assert.Equal(2, control.energy);
        Assert.Equal(2 / 3f, control.actualamount, 4);

        Engine.Run(1.1f);
        // After Space is pressed the laser does no harm; 1 s later it takes the second third.
        Engine.Press(KeyCode.Space);
        Touch("player", "movingLaser");
        Assert.Equal(2, control.energy);
        Engine.Run(1f);
        Touch("player", "movingLaser");
        Assert.Equal(1, control.energy);

        Engine.Run(1.1f);
        // The trap's collider toggles, so the loops wait for it to be off, when a touch does
        // nothing, then on, when the touch takes the last third.
        BoxCollider trap = GameObject.Find("laserTrap").GetComponent<BoxCollider>();
        while (trap.enabled)
        {
            Engine.Frame();
        }
        Touch("player", "laserTrap");
        Assert.Equal(1, control.energy);
        while (!trap.enabled)
        {
            Engine.Frame();
        }
        Touch("player", "laserTrap");
        Assert.Equal((0, true, false), (control.energy, player.isdeath, player.GetComponent<mMovement>().enabled));
        Assert.True(Bool("player", "death"));
        // The fail panel appears between 2.9 and 3.1 s after death, with the game paused.
        Engine.Run(2.9f);
        Assert.Null(Find("failPanel"));
        Engine.Run(0.2f);
        Assert.NotNull(Find("failPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Pause_and_fail_menus_resume_restart_or_leave()
    {
        GameplayControl control = Play("level1");
        Click("gameplay", "abrirmenu");
        Assert.Equal((0f, true), (Time.timeScale, Find("music").GetComponent<AudioSource>().mute));
        Assert.NotNull(Find("pauseMenu"));
        Click("gameplay", "cerrarmenu");
        Assert.Equal((1f, false), (Time.timeScale, Find("music").GetComponent<AudioSource>().mute));
        Assert.Null(Find("pauseMenu"));

        control.energy = 1;
        // At energy 1 this hit kills; restarting in place 3.1 s later brings the player back with
        // energy 2, movement on and time running.
        control.restarenergia(Find("player"));
        Engine.Run(3.1f);
        Click("gameplay", "restartinplace");
        Assert.Equal((2, 1f), (control.energy, Time.timeScale));
        Assert.Null(Find("failPanel"));
        Assert.True(Find("player").GetComponent<mMovement>().enabled);
        Assert.False(Find("player").GetComponent<Playerstatus>().isdeath);

        Click("gameplay", "reiniciarNivel");
        Engine.Run(0.1f);
        Assert.NotSame(control, Find("gameplay").GetComponent<GameplayControl>());
        Assert.Equal("level1", Scene);

        Click("gameplay", "iramenu");
        Engine.Frame();
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void Lift_ends_the_level_with_stars_and_saves_them()
    {
        Play("level1");
        Touch("player", "crystal1");
        Touch("player", "crystal2");
        Touch("player", "elevator");
        // Two crystals give score 2; 1.05 s after touching the elevator the player rides it, its
        // subir flag is set and movement is off.
        Engine.Run(1.05f);
        Assert.Equal("elevator", Find("player").transform.parent.gameObject.name);
        Assert.True(Bool("elevator", "subir"));
        Assert.False(Find("player").GetComponent<mMovement>().enabled);
        Engine.Run(2f);
        Engine.Run(1f);
        // The panel shows two of three stars, score 2 and time 0:0:3, and the save marks index 0
        // cleared and unlocks index 1.
        Assert.Equal((true, true, false), (Find("panelStar1") != null, Find("panelStar2") != null, Find("panelStar3") != null));
        Assert.Equal(("2", "0:0:3"), (Text("finalScore"), Text("finalTime")));
        nivel saved = Saved().niveles[0];
        Assert.Equal((2, 2, true, false), (saved.estrellas, saved.score, saved.clear, Saved().niveles[1].islocked));
    }

    [Fact]
    public void World_3_ends_at_once_and_keeps_a_better_save()
    {
        Configuracion.actualGame.addDatatolevel(3, 50, 10, 3);
        Play("level13");
        Touch("player", "elevator");
        // In level13 the score panel is up at once with 1 star, yet index 10 keeps its better 3
        // stars and score 3, and index 11 stays locked.
        Assert.NotNull(Find("scorePanel"));
        Assert.Equal(1, Find("gameplay").GetComponent<GameplayControl>().estrellas);
        Assert.Equal((3, 3), (Configuracion.actualGame.niveles[10].estrellas, Configuracion.actualGame.niveles[10].score));
        Assert.True(Configuracion.actualGame.niveles[11].islocked);
    }

    [Fact]
    public void The_last_level_is_saved()
    {
        Play("level29");
        Touch("player", "elevator");
        Engine.Run(3.1f);
        Assert.True(Saved().niveles[24].clear);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 2)]
    [InlineData(2, 2)]
    [InlineData(3, 3)]
    public void Stars_come_from_score_against_maxscore(int score, int stars)
    {
        // Load alone is enough, since calcularestrellas is called directly and no play is needed.
        Load("level1");
        GameplayControl control = Find("gameplay").GetComponent<GameplayControl>();
        control.score = score;
        control.ScorePanel.GetComponent<ControlDeScore>().calcularestrellas();
        Assert.Equal(stars, control.estrellas);
    }

    [Fact]
    public void Next_level_goes_through_the_intro_or_at_a_worlds_end_to_the_next_world()
    {
        Play("level2");
        Click("gameplay", "irAsiguienteNivel");
        Engine.Run(0.1f);
        Assert.Equal("IntroLevels", Scene);
        Assert.NotNull(Find("platform3"));

        Configuracion.actualGame.niveles[5].unlock();
        Play("level5");
        Click("gameplay", "irAsiguienteNivel");
        Engine.Run(0.1f);
        Assert.Equal("menu", Scene);
        // After level5 the next step is the menu, with the worlds on mundoactual 1 rather than the
        // intro.
        Assert.Equal(1, Find("worlds").GetComponent<movimientomenu>().mundoactual);
    }

    [Fact]
    public void Scene_names_and_level_indices_map_both_ways()
    {
        for (int index = 0; index < 25; index++)
        {
            Configuracion.actualGame.nivelActual = index;
            Load("IntroLevels");
            Touch("player", "endPiece");
            Engine.Run(1.6f);
            // Each index goes through the intro to its level, and scenenumber must turn that
            // scene's name back into the same index.
            Assert.Equal(index, Find("gameplay").GetComponent<GameplayControl>().scenenumber(Scene));
        }
        Assert.Equal(50, Find("gameplay").GetComponent<GameplayControl>().scenenumber("level6"));
    }

    [Fact]
    public void Camera_follows_the_player_and_shows_the_transport_for_1_s()
    {
        Play("level1");
        Transform camera = Find("camera").transform;
        Engine.Hold(KeyCode.RightArrow);
        Engine.Run(1f);
        Engine.Release(KeyCode.RightArrow);
        // Holding right for 1 s takes the camera to x = 5; showtransport moves it to x = 20 on the
        // next frame, and 1 s later it is back at 5.
        Assert.Equal(5f, camera.position.x, 2);

        Click("gameplay", "showtransport");
        Engine.Frame();
        Assert.Equal(20f, camera.position.x, 2);
        Engine.Run(1f);
        Assert.Equal(5f, camera.position.x, 2);

        Click("gameplay", "showfinalteleport");
        Assert.NotNull(Find("worldTeleport"));
    }

    [Fact]
    public void M_prints_the_saved_levels()
    {
        Play("level1");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.Log writes to the console here, so output is captured while M is pressed and
        // restored before the assert.
        Console.SetOut(output);
        Engine.Press(KeyCode.M);
        Console.SetOut(console);
        Assert.Contains("numero de niveles 25", output.ToString());
    }
}
