using System;
using UnityEngine;

/// <summary>
/// The host's part of the game: registers the scene builders, loads the first scene and runs
/// frames while it reads typed commands.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Host.Do(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
