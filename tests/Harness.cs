// Drives the example's scenes through its command runner, as a player's typed commands do.
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
    readonly StringWriter output = new StringWriter();
    readonly Player player;

    /// <summary>Starts at the menu; unless asked to stay there, plays into the main scene.</summary>
    public Game(bool stayInMenu = false)
    {
        player = new Player(output);
        if (!stayInMenu)
        {
            Run("key p");
            Run("wait 3.1");
        }
    }

    /// <summary>Runs a command and returns what it printed.</summary>
    public string Run(string command)
    {
        int start = output.GetStringBuilder().Length;
        player.Run(command);
        return output.ToString().Substring(start);
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static healthAndManaGui Hud { get { return Get<healthAndManaGui>("playerDummy"); } }
}
