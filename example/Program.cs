// The host's part: loads the scene and plays the commands read from the standard input, one a
// line (see README). An optional argument names the save folder.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
            Application.persistentDataPath = args[0];
        Scene scene = Scene.Load();
        new Host(scene, Console.Out).Run(Console.In);
    }
}
