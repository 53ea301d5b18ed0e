using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as the example does, on a save folder of its own, and plays into the game.
public static class Play
{
    public static string dir;

    // setup makes the save that an earlier run left; without it a new game starts.
    public static void start(Action<StatusGame> setup = null)
    {
        dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
        if (setup != null)
        {
            StatusGame status = new StatusGame();
            status.isIntroFinished = true;
            setup(status);
            write(status);
        }
        Engine.quit();
        Game.start();
        run("wait 6", "click PlayButton", "wait 0.1");
    }

    public static void restart()
    {
        run("restart", "wait 6", "click PlayButton", "wait 0.1");
    }

    public static void write(object save)
    {
        Directory.CreateDirectory(dir);
        using (FileStream file = File.Create(dir + SaveManager.PLAYER_SAVE_DATA_PATH))
            new BinaryFormatter().Serialize(file, save);
    }

    public static void run(params string[] commands)
    {
        foreach (string command in commands)
            Game.run(command);
    }

    public static T find<T>(string name) where T : class
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static StatusGame status { get { return SaveManager.status; } }

    // One dig at the hill; find (0-100) is the chance of finding anything, gem that of a gem.
    public static void dig(int find = 100, float gem = 100)
    {
        run("enter GunungAkik");
        Player.chanceDapat = find;
        Player.chanceDapatBatu = gem;
        run("key A", "wait 1", "leave GunungAkik");
    }

    public static void at(string zone, params string[] commands)
    {
        run("enter " + zone);
        run(commands);
        run("leave " + zone);
    }
}
