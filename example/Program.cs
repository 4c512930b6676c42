// The host's part: loads the scene and plays the commands read from the standard input, one a
// line (see README). An optional argument names the save folder. A first line `seed N` seeds
// Random before the scene loads, so that the whole run repeats.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
            Application.persistentDataPath = args[0];
        string first = Console.In.ReadLine();
        bool seeded = first != null && first.StartsWith("seed ");
        if (seeded)
            UnityEngine.Random.InitState(int.Parse(first.Substring(5)));
        Host host = new Host(Scene.Load(), Console.Out);
        if (first != null && !seeded)
            host.Do(first);
        host.Run(Console.In);
    }
}
