/*
 * Drives the menu scenes through GameTest helpers. Each test loads a scene, clicks a named handler
 * on a named object, advances simulated time with Engine.Run or Engine.Frame, and then asserts the
 * current Scene name, objects found by name, or fields of the shared Configuracion.actualGame.
 * Tests that depend on saved progress change actualGame before calling Load. Paired time steps sit
 * on either side of a transition delay, so each transition is checked as both not yet happened and
 * already happened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Title_menu_plays_after_0_3_s_and_quits()
    {
        Load("titleMenu");
        Click("titleMenu", "abrirSeleccionMundos");
        // Two steps of 0.2 s bracket the 0.3 s delay in the test name: at 0.2 s the scene is still
        // titleMenu, and at 0.4 s it has become menu.
        Engine.Run(0.2f);
        Assert.Equal("titleMenu", Scene);
        Engine.Run(0.2f);
        Assert.Equal("menu", Scene);

        // A fresh title menu is loaded so the quit click starts from a clean scene, and 0.4 s
        // passes before QuitCalled is checked.
        Load("titleMenu");
        Click("titleMenu", "cerrarjuego");
        Engine.Run(0.4f);
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void World_select_opens_unlocked_worlds_only()
    {
        // After level index 5 is unlocked, the tuple expects lock1 and lock2 to be gone while
        // lock3 remains.
        Configuracion.actualGame.niveles[5].unlock();
        Load("menu");
        Assert.Equal((false, false, true), (Find("lock1") != null, Find("lock2") != null, Find("lock3") != null));

        // Two advances reach a world still behind its lock, so selecting it leaves the scene at
        // menu.
        Click("worlds", "avanzar");
        Click("worlds", "avanzar");
        Click("worldSelect", "seleccionarPlaneta");
        Engine.Run(0.1f);
        Assert.Equal("menu", Scene);

        // One step back lands on an open world, and selecting it switches to menugira and stores 1
        // as mundoActual.
        Click("worlds", "retroceder");
        Click("worldSelect", "seleccionarPlaneta");
        Engine.Run(0.1f);
        Assert.Equal(("menugira", 1), (Scene, Configuracion.actualGame.mundoActual));

        Load("menu");
        Click("worldSelect", "irAtitleMenu");
        Engine.Run(0.4f);
        Assert.Equal("titleMenu", Scene);
    }

    [Fact]
    public void World_select_stays_within_its_worlds()
    {
        // A saved world of 5 is past the selector's range, so mundoactual reads 4, and avanzar
        // does not move it further.
        Configuracion.actualGame.mundoActual = 5;
        Load("menu");
        movimientomenu worlds = Find("worlds").GetComponent<movimientomenu>();
        Assert.Equal(4, worlds.mundoactual);

        worlds.avanzar();
        Assert.Equal(4, worlds.mundoactual);
    }

    [Fact]
    public void Planet_map_shows_the_saved_world_and_opens_unlocked_levels()
    {
        // saved is the shared actualGame, so every change below is in place before menugira is
        // loaded.
        game saved = Configuracion.actualGame;
        saved.mundoActual = 1;
        saved.nivelActual = 7;
        saved.addDatatolevel(3, 20, 5, 2);
        // Level 5 is unlocked and cleared and level 6 is only unlocked, which the point6, point7
        // and point8 materials report as levelClear, levelUnlock and levelLocked.
        saved.niveles[5].unlock();
        saved.niveles[5].clearlevel();
        saved.niveles[6].unlock();
        Load("menugira");

        Assert.Equal((false, true), (Find("planet1") != null, Find("planet2") != null));
        Assert.Equal("skybox2", RenderSettings.skybox.name);
        Assert.Equal(new[] { "levelClear", "levelUnlock", "levelLocked" },
            new[] { "point6", "point7", "point8" }.Select(p => Find(p).GetComponent<Renderer>().material.name));
        Assert.Equal("Level 7", Find("levelText").GetComponent<TextMesh>().text);

        // One step back, after a frame for the text to refresh, shows Level 6 with two full stars
        // out of three.
        Click("planetMap", "retroceder");
        Engine.Frame();
        Assert.Equal("Level 6", Find("levelText").GetComponent<TextMesh>().text);
        Assert.Equal(new[] { "starFull", "starFull", "starEmpty" },
            new[] { "star1", "star2", "star3" }.Select(s => Find(s).GetComponent<Image>().sprite.name));

        // A second step back reaches the start of the range, where the back arrow no longer
        // exists, and five advances reach the end, where forward is gone and back is present.
        Click("planetMap", "retroceder");
        Assert.Null(Find("back"));
        for (int i = 0; i < 5; i++)
        {
            Click("planetMap", "avanzar");
        }
        Assert.Equal((true, false), (Find("back") != null, Find("forward") != null));

        // Two steps back from the end land on a locked level, so CargarNiveles leaves the scene at
        // menugira. One more step lands on level 6, which loads IntroLevels and stores 6 as
        // nivelActual.
        Click("planetMap", "retroceder");
        Click("planetMap", "retroceder");
        Engine.Frame();
        Click("planetMap", "CargarNiveles");
        Engine.Run(0.1f);
        Assert.Equal("menugira", Scene);

        Click("planetMap", "retroceder");
        Engine.Frame();
        Click("planetMap", "CargarNiveles");
        Engine.Run(0.1f);
        Assert.Equal(("IntroLevels", 6), (Scene, Configuracion.actualGame.nivelActual));
    }

    [Fact]
    public void Planet_map_goes_back_to_the_world_select()
    {
        Load("menugira");
        Click("planetMap", "iratras");
        Engine.Run(0.4f);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void World_loader_shows_the_saved_world_and_loads_levels()
    {
        Configuracion.actualGame.mundoActual = 2;
        Load("menugira");
        // With mundoActual 2, only world3 is present, and neither world1 nor worldMenu exists.
        Assert.Equal((false, true, false), (Find("world1") != null, Find("world3") != null, Find("worldMenu") != null));

        // loadLevel takes the target scene name as its argument, and one frame is enough for the
        // switch.
        Click("worldLoader", "loadLevel", "level3");
        Engine.Frame();
        Assert.Equal("level3", Scene);

        Load("menugira");
        Click("worldLoader", "back");
        Engine.Run(0.1f);
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void Menus_plays_movimiento_and_quits()
    {
        // ButtonPlay switches scenes within one frame, while ButtonQuit sets QuitCalled without
        // any time advanced.
        Load("Menus");
        Click("menus", "ButtonPlay");
        Engine.Frame();
        Assert.Equal("movimiento", Scene);

        Load("Menus");
        Click("menus", "ButtonQuit");
        Assert.True(Engine.QuitCalled);
    }
}
