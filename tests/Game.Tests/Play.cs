using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives example/Play as a player does: each command as typed, the last screen returned.
/// </summary>
public static class Play
{
    public static Player player;

    public static string Commands(params string[] commands)
    {
        string screen = string.Empty;
        foreach (string command in commands)
        {
            screen = player.Run(command);
        }
        return screen;
    }

    /// <summary>
    /// A fresh scene, then the commands.
    /// </summary>
    public static string Fresh(params string[] commands)
    {
        player = new Player();
        return Commands(commands);
    }

    public static T Find<T>(string name)
    {
        return Player.InScene().First(go => go.name == name).GetComponent<T>();
    }

    public static GameManager Gm
    {
        get { return Find<GameManager>("GameManager"); }
    }
}
