using System.IO;
using UnityEngine;
using Xunit;

public class ConfiguracionTests : GameTest
{
    [Fact]
    public void Save_then_load_keeps_a_levels_data()
    {
        Configuracion.load();
        Configuracion.actualGame.addDatatolevel(7, 42, 3, 2);
        Configuracion.actualGame.niveles[3].clearlevel();
        Configuracion.save();
        Configuracion.actualGame = null;

        Configuracion.load();

        nivel level = Configuracion.actualGame.niveles[3];
        Assert.Equal((7, 42f, 2, true), (level.score, level.tiempo, level.estrellas, level.clear));
    }

    [Fact]
    public void A_malformed_save_gives_a_fresh_game()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "saved.gd"), "{\"niveles\":[");

        Configuracion.load();

        Assert.Equal(25, Configuracion.actualGame.niveles.Count);
        Assert.False(Configuracion.actualGame.niveles[0].islocked);
    }
}
