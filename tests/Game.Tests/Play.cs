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

    /// <summary>
    /// Everything the commands printed, screens included.
    /// </summary>
    public static string Commands(params string[] commands)
    {
        return string.Concat(commands.Select(c => player.Run(c)).ToArray());
    }

    /// <summary>
    /// A fresh scene, then the commands.
    /// </summary>
    public static string Fresh(params string[] commands)
    {
        player = new Player();
        return Commands(commands);
    }

    /// <summary>
    /// A fresh scene in which the tie starts day one and a click dismisses MG1's guide.
    /// </summary>
    public static string DayOne()
    {
        return Fresh("hover Krawatte", "click", "hover", "wait 1.1", "click");
    }

    /// <summary>
    /// A fresh scene switched to MG2 or MG3 on the given day, the game's guide dismissed.
    /// </summary>
    public static T MiniGame<T>(string phase, int day)
    {
        Fresh();
        Gm.loopCount = day;
        Gm.ChangePhase(phase);
        Commands("wait 1.1", "click", "wait 0.02");
        return Find<T>(typeof(T).Name);
    }

    public static GameObject Find(string name)
    {
        return Player.InScene().First(go => go.name == name);
    }

    public static T Find<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    public static GameManager Gm
    {
        get { return Find<GameManager>("GameManager"); }
    }
}
