using System;
using UnityEngine;

// The start: registers the levels and prefabs the game loads, opens the main map and reads typed commands.
public static class Program
{
    public static void Main(string[] args)
    {
        Commands.Start();
        Console.WriteLine("Type 'help' for the commands.");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Commands.Run(line);
            if (output == null) break;
            if (output.Length > 0) Console.WriteLine(output);
        }
    }
}
