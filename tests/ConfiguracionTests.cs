/*
 * Checks the save file saved.gd: the splash writes a fresh one and moves to the title menu at 3 s,
 * a malformed file falls back to a new game, and a level's data survives a save and reload.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ConfiguracionTests : GameTest
{
    [Fact]
    public void Splash_writes_a_new_save_and_opens_the_title_menu_after_3_s()
    {
        File.Delete(Path.Combine(Application.persistentDataPath, "saved.gd"));

        Load("splash");

        // Keeps the indices of unlocked levels, so only 0 may remain.
        Assert.Equal(new[] { 0 }, Saved().niveles.Select((n, i) => n.islocked ? -1 : i).Where(i => i >= 0));
        Assert.Equal(25, Saved().niveles.Count);
        // With the 0.1 s that Load runs, 2.9 s have passed, just before the switch at 3 s; 0.2 s
        // more makes 3.1 s.
        Engine.Run(2.8f);
        Assert.Equal("splash", Scene);
        Engine.Run(0.2f);
        Assert.Equal("titleMenu", Scene);
    }

    [Fact]
    public void A_malformed_save_gives_a_fresh_game()
    {
        Configuracion.actualGame.mundoActual = 3;
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "saved.gd"), "{\"niveles\":[");

        Load("splash");

        Assert.Equal((25, 0), (Configuracion.actualGame.niveles.Count, Configuracion.actualGame.mundoActual));
        Assert.False(Configuracion.actualGame.niveles[0].islocked);
    }

    [Fact]
    public void Save_then_load_keeps_a_levels_data()
    {
        // Afterwards niveles[3] holds score 7, tiempo 42 and estrellas 2.
        Configuracion.actualGame.addDatatolevel(7, 42, 3, 2);
        Configuracion.actualGame.niveles[3].clearlevel();
        Configuracion.save();
        // Cleared so that the asserted data can only come from the file read by the splash.
        Configuracion.actualGame = null;

        Load("splash");

        nivel level = Configuracion.actualGame.niveles[3];
        Assert.Equal((7, 42f, 2, true), (level.score, level.tiempo, level.estrellas, level.clear));
    }
}
