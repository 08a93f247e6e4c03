/*
 * Keeps the current game progress in one static field and stores it as JSON in a file under the
 * platform's persistent data path. load has to run first, because actualGame starts null: it fills
 * the field from the file, or builds a fresh game and writes it out, and save and showGameVars
 * then use that field.
 */
using System;
using System.IO;
using UnityEngine;


public static class Configuracion {

    public static game actualGame = null;//my bv game store information

    public static void save()
    {
        string json = JsonUtility.ToJson(actualGame);
        File.WriteAllText(Application.persistentDataPath + "/saved.gd", json);
        Debug.Log("datos de el juego guardados");

    }


    public static void load()
    {

        if (File.Exists(Application.persistentDataPath + "/saved.gd"))
        {
            string json = File.ReadAllText(Application.persistentDataPath + "/saved.gd");
            game loaded = null;
            try
            {
                loaded = JsonUtility.FromJson<game>(json);
            }
            catch (ArgumentException)
            {
            }
            // If the JSON is malformed, FromJson throws ArgumentException and loaded stays null,
            // so a fresh game with default levels is used instead; the bad file is kept until the
            // next save.
            actualGame = loaded ?? new game();
            Debug.Log("datos de el juego cargados");

        }
        else
        {
            actualGame = new game();
            // Writes the new default at once, so the next load finds a file.
            save();
            Debug.Log("variable de nuevo juego creado");
        }


    }

    public static void showGameVars()
    {
        Debug.Log("numero de niveles " + actualGame.niveles.Count);

        for(int x = 0; x < actualGame.niveles.Count; x ++)
        {
            Debug.Log("------------------------------------- ");
            Debug.Log("nivel " + x);
            Debug.Log("Score= " + actualGame.niveles[x].score);
            Debug.Log("Tiempo"+actualGame.niveles[x].tiempo );
            Debug.Log("is level Clear " + actualGame.niveles[x].clear);
            Debug.Log("--------------------------------------");
        }
    }

    public static bool unlockworld;

}
