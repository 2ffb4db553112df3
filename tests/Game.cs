using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game played through the host, with what the tests read off its scene.
/// </summary>
public class Game
{
    public readonly Host host = new Host();

    public List<string> Run(params string[] commands)
    {
        return commands.SelectMany(host.Run).ToList();
    }

    public string Text(string name)
    {
        return host.Find(name).GetComponent<Text>().text;
    }

    public bool Active(string name)
    {
        return host.Find(name).activeSelf;
    }

    public bool Interactable(string name)
    {
        return host.Find(name).GetComponent<Button>().interactable;
    }

    /// <summary>
    /// The indices of the array's objects that are shown, e.g. "0,3".
    /// </summary>
    public string Shown(string array)
    {
        return string.Join(",", Enumerable.Range(0, 10).Where(i => host.Find(array + "[" + i + "]")?.activeSelf == true));
    }

    /// <summary>
    /// Earns the coins at the checkpoints of level 1, then goes back to the menu.
    /// </summary>
    public void Earn(int coins)
    {
        Run("click Func_LoadLevel 1", "wait 0.1");
        for (int i = 0; i < coins / 10; i++)
        {
            Run("enter CrossPoint");
        }
        Run("click Func_MainMenu", "wait 0.1");
    }

    /// <summary>
    /// Lands on level 1's runway; the level completes 5 s later at runway speed.
    /// </summary>
    public void Land()
    {
        Run("hit Runway", "wait 6");
    }
}
