using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Starts the program as a new run does, with fresh game data, types the lines and returns what
    /// it printed.
    /// </summary>
    public static string Play(params string[] lines) => Start(new string[0], lines);

    public static string Start(string[] args, params string[] lines)
    {
        foreach (Type type in typeof(PlayerManager).Assembly.GetTypes())
        {
            if (!typeof(MonoBehaviour).IsAssignableFrom(type) && type.GetField("Instance") is FieldInfo instance)
            {
                instance.SetValue(null, Activator.CreateInstance(type));
            }
        }
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Program.Main(args);
        return output.ToString().Replace("\r", "");
    }

    /// <summary>The last screen printed.</summary>
    public static string Screen(string output) => output.Substring(output.LastIndexOf("== "));
}
